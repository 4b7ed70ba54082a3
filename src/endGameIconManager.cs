/*
 * Plays a one-time animation of the icon: Start records the starting position and scale, then
 * runAnimationTowardsCenter moves x to 0 and y to 2 while growing the x and y scale to 5.8. Z is
 * left untouched.
 */
using System;
[Serializable]
public class endGameIconManager : UnityEngine.MonoBehaviour
{
    private UnityEngine.Vector3 startPosition;
    private UnityEngine.Vector3 startScale;
    
    public endGameIconManager()
    {
    }
    
    public virtual void Start()
    {
        this.startPosition = this.transform.position;
        this.startScale = this.transform.localScale;
        StartCoroutine_Auto(this.runAnimationTowardsCenter());
    }
    
    public virtual void Update()
    {
    }
    
    public virtual System.Collections.IEnumerator runAnimationTowardsCenter()
    {
        float t = 0;
        while ((t <= 1.0f))
        {
            // t rises by 0.4 per second, so the animation takes about 2.5 seconds; Lerp clamps the
            // last overshoot of t.
            t += (UnityEngine.Time.deltaTime * 0.4f);
            var position = this.transform.position;
            position.x = UnityEngine.Mathf.Lerp(startPosition.x, 0, t);
            this.transform.position = position;
            position = this.transform.position;
            position.y = UnityEngine.Mathf.Lerp(startPosition.y, 2, t);
            this.transform.position = position;
            var scale = this.transform.localScale;
            scale.x = UnityEngine.Mathf.Lerp(startScale.x, 5.8f, t);
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.y = UnityEngine.Mathf.Lerp(startScale.y, 5.8f, t);
            this.transform.localScale = scale;
            yield return null;
        }
    }
    
    public virtual void Main()
    {
    }
}
