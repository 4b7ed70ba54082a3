/*
 * Plays a hint of a finger sliding down and fading out, up to three times, and hides it at once on
 * any key press or touch. Update starts playRoutine whenever playFlag is set. The routine clears
 * the flag right away, so only one run is active, and sets it again only to ask for the next
 * repeat. finishAnim blocks further starts once the hint is dismissed or done.
 */
using System;
[Serializable]
public class fingerAnimation : UnityEngine.MonoBehaviour
{
    public int routine;
    private bool playFlag;
    private float speed;
    private int counter;
    private UnityEngine.Vector2 startEndPositions;
    private bool finishAnim;
    
    public fingerAnimation()
    {
        speed = 0.45f;
    }
    
    public virtual void Awake()
    {
        // x is the starting height (0.65) and y the ending height (-4.65) of the slide.
        startEndPositions = new UnityEngine.Vector2(0.65f, -4.65f);
        playFlag = true;
        routine = 1;
        counter = 0;
        finishAnim = false;
    }
    
    public virtual void Update()
    {
        if ((playFlag && !finishAnim))
        {
            StartCoroutine_Auto(this.playRoutine(routine));
        }
        if ((UnityEngine.Input.anyKeyDown || (UnityEngine.Input.touchCount > 0)))
        {
            finishAnim = true;
            this.gameObject.SetActive(false);
        }
    }
    
    private void setPositionY(float _y)
    {
        var position = this.transform.position;
        position.y = _y;
        this.transform.position = position;
    }
    
    private void setAlpha(float _alpha)
    {
        var color = this.renderer.material.color;
        color.a = _alpha;
        this.renderer.material.color = color;
    }
    
    public virtual System.Collections.IEnumerator playRoutine(int _routineID)
    {
        playFlag = false;
        // counter counts the runs started; after the third run, counter < 3 fails and the object
        // deactivates.
        counter++;
        switch (_routineID)
        {
            case 1:
                setPositionY(startEndPositions.x);
                this.transform.eulerAngles = new UnityEngine.Vector3(0, 0, 180);
                float t = 0;
                while ((t <= 1.0f))
                {
                    // At 0.45 per second, each slide takes about 2.2 seconds.
                    t += (UnityEngine.Time.deltaTime * speed);
                    setPositionY(UnityEngine.Mathf.SmoothStep(startEndPositions.x, startEndPositions.y, t));
                    if ((t >= 0.6f))
                    {
                        // Maps t from 0.6–1.0 onto 0–1 for the fade; for example, t = 0.8 gives
                        // coef 0.5 and alpha 0.5.
                        float coef = ((t - 0.6f) * 2.5f);
                        setAlpha(UnityEngine.Mathf.SmoothStep(1, 0, coef));
                    }
                    yield return null;
                }
                if (((t >= 1.0f) 
                            && (counter < 3)))
                {
                    yield return new UnityEngine.WaitForSeconds(0.25f);
                    setAlpha(1);
                    setPositionY(startEndPositions.x);
                    playFlag = true;
                }
                else
                {
                    finishAnim = true;
                    playFlag = false;
                    this.gameObject.SetActive(false);
                }
                break;
        }
    }
    
    public virtual void Main()
    {
    }
}
