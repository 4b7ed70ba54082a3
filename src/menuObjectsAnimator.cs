/*
 * Runs the menu intro: menu items fade in and slide sideways to their end positions in staggered
 * waves, and the first logo drops in from above. Awake resets time scale and volume and can switch
 * off performanceObjects. Start hides the items and records their starting x values and the logo's
 * raised y. animateObjects then launches one bringIn per item plus animateTitles. Each slide's end
 * point is shifted by an aspect-ratio correction that is recomputed every frame.
 */
using System;
[Serializable]
public class menuObjectsAnimator : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] menuObjects;
    public UnityEngine.GameObject[] logos;
    private float[] menuItemsStartingPositions;
    private bool sceneIsReady;
    public float[] finalPositionX;
    public UnityEngine.GameObject[] performanceObjects;
    
    public menuObjectsAnimator()
    {
    }
    
    public virtual void Awake()
    {
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.AudioListener.volume = 1f;
        // A nonzero runForOldDevices preference disables every object in performanceObjects; a
        // missing key reads as 0 and leaves them on.
        if ((UnityEngine.PlayerPrefs.GetInt("runForOldDevices") != 0))
        {
            foreach (var performanceObject in this.performanceObjects)
            {
                performanceObject.SetActive(false);
            }
        }
    }
    
    public virtual void Start()
    {
        sceneIsReady = false;
        foreach (var menuObject in this.menuObjects)
        {
            var color = menuObject.renderer.material.color;
            color.a = 0;
            menuObject.renderer.material.color = color;
        }
        var logoPosition = logos[0].transform.localPosition;
        logoPosition.y = 8f;
        logos[0].transform.localPosition = logoPosition;
        // Slots 0–5 hold the x of the first six menu items, and slot 6 holds the logo's y after it
        // was raised to 8. Start therefore needs at least six menuObjects and one logo.
        this.menuItemsStartingPositions = new float[8];
        this.menuItemsStartingPositions[0] = menuObjects[0].transform.localPosition.x;
        this.menuItemsStartingPositions[1] = menuObjects[1].transform.localPosition.x;
        this.menuItemsStartingPositions[2] = menuObjects[2].transform.localPosition.x;
        this.menuItemsStartingPositions[3] = menuObjects[3].transform.localPosition.x;
        this.menuItemsStartingPositions[4] = menuObjects[4].transform.localPosition.x;
        this.menuItemsStartingPositions[5] = menuObjects[5].transform.localPosition.x;
        this.menuItemsStartingPositions[6] = logos[0].transform.localPosition.y;
        animateObjects();
    }
    
    public virtual void animateObjects()
    {
        for (var index = 0; index < this.menuObjects.Length; index++)
        {
            this.StartCoroutine(this.bringIn(index));
        }
        this.StartCoroutine(this.animateTitles(0));
    }
    
    public virtual System.Collections.IEnumerator bringIn(int _index)
    {
        float delay = 0;
        // Items come in three waves: 0 and 3 after 0.35 s, 1 and 4 after 0.7 s, 2 and 5 after 1.05
        // s, each plus 0.1 s. Any other index waits only the 0.1 s.
        if (((_index == 0) 
                    || (_index == 3)))
        {
            delay = 0.35f;
        }
        if (((_index == 1) 
                    || (_index == 4)))
        {
            delay = 0.7f;
        }
        if (((_index == 2) 
                    || (_index == 5)))
        {
            delay = 1.05f;
        }
        yield return new UnityEngine.WaitForSeconds((delay + 0.1f));
        float t = 0;
        float alpha = 0;
        while ((t <= 1.0f))
        {
            // t and alpha both rise by one per second, so the fade and the slide each take about a
            // second.
            t += (UnityEngine.Time.deltaTime * 1);
            alpha += (UnityEngine.Time.deltaTime * 1);
            var color = menuObjects[_index].renderer.material.color;
            color.a = alpha;
            menuObjects[_index].renderer.material.color = color;
            float positionFix = 0;
            var screenWidth = ((float)(UnityEngine.Screen.width));
            var screenHeight = ((float)(UnityEngine.Screen.height));
            // Ratios above 1.6 up to 1.67 get no fix. Wider screens shift the end point in the
            // sign of the item's start x, and narrower ones shift it against that sign. Ratios
            // below 1.3 or above 1.78 also get no fix.
            var displayRatio = (screenWidth / screenHeight);
            if (((displayRatio <= 1.67f) 
                        && (displayRatio > 1.6f)))
            {
                positionFix = 0;
            }
            else
            {
                if (((displayRatio > 1.67f) 
                            && (displayRatio <= 1.78f)))
                {
                    // At 1920x1080 the ratio is about 1.778, so the fix is about 0.108 * 3.4 ≈
                    // 0.37, added for an item that starts at x ≥ 0.
                    positionFix = ((displayRatio - 1.67f) * 3.4f);
                    if ((menuItemsStartingPositions[_index] >= 0))
                    {
                        positionFix = (positionFix * 1);
                    }
                    else
                    {
                        positionFix = (positionFix * -1);
                    }
                }
                else
                {
                    if (((displayRatio >= 1.5f) 
                                && (displayRatio <= 1.6f)))
                    {
                        // A 16:10 screen (ratio 1.6) lands here rather than in the first branch,
                        // giving (1.67 - 1.6) * 4.9 ≈ 0.34, subtracted for items that start at x ≥
                        // 0.
                        positionFix = ((1.67f - displayRatio) * 4.9f);
                        if ((menuItemsStartingPositions[_index] >= 0))
                        {
                            positionFix = (positionFix * -1);
                        }
                        else
                        {
                            positionFix = (positionFix * 1);
                        }
                    }
                    else
                    {
                        if (((displayRatio >= 1.3f) 
                                    && (displayRatio < 1.5f)))
                        {
                            // At 4:3 (ratio about 1.333), the fix is about 0.337 * 5.2 ≈ 1.75.
                            positionFix = ((1.67f - displayRatio) * 5.2f);
                            if ((menuItemsStartingPositions[_index] >= 0))
                            {
                                positionFix = (positionFix * -1);
                            }
                            else
                            {
                                positionFix = (positionFix * 1);
                            }
                        }
                    }
                }
            }
            var position = menuObjects[_index].transform.localPosition;
            position.x = UnityEngine.Mathf.SmoothStep(menuItemsStartingPositions[_index], (finalPositionX[_index] + positionFix), t);
            menuObjects[_index].transform.localPosition = position;
            yield return null;
        }
        // sceneIsReady is set by whichever bringIn finishes first.
        if ((t >= 1))
        {
            this.sceneIsReady = true;
        }
    }
    
    public virtual System.Collections.IEnumerator animateTitles(int _index)
    {
        // The logo starts after 1.5 + 0.3 = 1.8 seconds. At 0.75 per second it drops from the
        // stored y of 8 to 3.5 in about 1.33 seconds. Only index 0 is animated.
        yield return new UnityEngine.WaitForSeconds(1.5f);
        float t = 0;
        switch (_index)
        {
            case 0:
                yield return new UnityEngine.WaitForSeconds(0.3f);
                while ((t <= 1.0f))
                {
                    t += (UnityEngine.Time.deltaTime * 0.75f);
                    var position = logos[_index].transform.localPosition;
                    position.y = UnityEngine.Mathf.SmoothStep(menuItemsStartingPositions[6], 3.5f, t);
                    logos[_index].transform.localPosition = position;
                    yield return null;
                }
                break;
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
