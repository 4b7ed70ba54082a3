/*
 * Drives a main menu scene: it seeds two saved selection settings, shows an ad on start, and turns
 * each tap or left-click release into a raycast against scene objects. Update launches the input
 * coroutine every frame, and that coroutine exits at once unless a release happened. Otherwise it
 * matches the hit object's name to a button. Most buttons start a scale pulse through
 * animateButton, which plays the tap sound via playSfx. Some then wait out the pulse and a loading
 * delay before loading another scene or quitting. The ray and hit fields are shared by these
 * coroutine runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuManager : MonoBehaviour
{
    public GameObject startButton;
    public AudioClip tapSfx;
    RaycastHit hitInfo;
    Ray ray;

    /// <summary>
    /// Writes 0 only when a key is absent, so a board or background already chosen survives
    /// relaunches.
    /// </summary>
    public virtual void Awake ()
    {
        if (!PlayerPrefs.HasKey("SelectedBoard"))
        {
            PlayerPrefs.SetInt("SelectedBoard", 0);
        }
        if (!PlayerPrefs.HasKey("SelectedFarBG"))
        {
            PlayerPrefs.SetInt("SelectedFarBG", 0);
        }
    }
    public virtual void Start ()
    {
        CBUIManager.showFullAd();
    }
    // Update is called once per frame
    public virtual void Update ()
    {
        // A fresh coroutine starts each frame; frames without a touch or click release end it
        // immediately.
        StartCoroutine_Auto(inputManager());
    }
    public virtual IEnumerator inputManager ()
    {
        // A touch that ended takes priority over the mouse, and only the first touch is read.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
        {
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }
        else
        {
            yield break;
        }
        if (Physics.Raycast(ray, out hitInfo))
        {
            GameObject objectHit = hitInfo.transform.gameObject;
            string objectHitName = hitInfo.transform.gameObject.name;
            // Buttons are told apart by GameObject name, so renaming an object in the scene
            // disconnects it; names with no case do nothing.
            switch (objectHitName)
            {
                case "_BtnAbout":
                    StartCoroutine_Auto(animateButton(objectHit, 1.7f, 2, true));
                    // Waits 0.75 s so the pulse, about a sixth of a second in total, finishes
                    // before the fade flag is raised and the scene changes.
                    yield return new WaitForSeconds(0.75f);
                    nowLoading.canFade = true;
                    yield return new WaitForSeconds(musicPlayer.loadingDelay);
                    Application.LoadLevel("About");
                    break;
                case "_BtnExit":
                    StartCoroutine_Auto(animateButton(objectHit, 2.5f, 2.9f, true));
                    yield return new WaitForSeconds(0.75f);
                    Application.Quit();
                    break;
                case "_BtnMoreGames":
                    StartCoroutine_Auto(animateButton(objectHit, 1.7f, 2, true));
                    break;
                case "_BtnSettings":
                    StartCoroutine_Auto(animateButton(objectHit, 1.7f, 2, true));
                    yield return new WaitForSeconds(0.75f);
                    nowLoading.canFade = true;
                    yield return new WaitForSeconds(musicPlayer.loadingDelay);
                    Application.LoadLevel("Options");
                    break;
                case "_BtnShop":
                    StartCoroutine_Auto(animateButton(objectHit, 1.7f, 2, true));
                    break;
                case "_BtnStart":
                    StartCoroutine_Auto(animateButton(objectHit, 2.5f, 2.9f, true));
                    yield return new WaitForSeconds(0.75f);
                    nowLoading.canFade = true;
                    yield return new WaitForSeconds(musicPlayer.loadingDelay);
                    Application.LoadLevel("Selection");
                    break;
                case "HeartBG":
                    playSfx(tapSfx);
                    // Plays the tap sound, then opens a store page through a market scheme URL.
                    Application.OpenURL("market://details?id=com.SellaVel.LudoMaster");
                    break;
            }
        }
    }
    public virtual IEnumerator animateButton (GameObject _object, float _startScale, float _endScale, bool _animateY)// Sequence animation
    {
        playSfx(tapSfx);
        // t grows by 12 per second, so each half of the pulse lasts about 1/12 s; at 60 fps that
        // is five or six frames of roughly 0.2.
        float t = 0;
        while (t <= 1.0f)
        {
            t += Time.deltaTime * 12;
            Vector3 _scaleX = _object.transform.localScale;
            // SmoothStep clamps t to 1, so the final step lands exactly on _endScale even when t
            // overshoots.
            _scaleX.x = Mathf.SmoothStep(_startScale, _endScale, t);
            _object.transform.localScale = _scaleX;
            if (_animateY)
            {
                Vector3 _scaleY = _object.transform.localScale;
                _scaleY.y = Mathf.SmoothStep(_startScale, _endScale, t);
                _object.transform.localScale = _scaleY;
            }
            yield return null;
        }
        float r = 0;
        // The shrink back runs only if the grow reached _endScale; for Start and Exit the button
        // goes from 2.5 to 2.9 and back to 2.5.
        if (_object.transform.localScale.x >= _endScale)
        {
            while (r <= 1.0f)
            {
                r += Time.deltaTime * 12;
                Vector3 _scaleX0 = _object.transform.localScale;
                _scaleX0.x = Mathf.SmoothStep(_endScale, _startScale, r);
                _object.transform.localScale = _scaleX0;
                if (_animateY)
                {
                    Vector3 _scaleY0 = _object.transform.localScale;
                    _scaleY0.y = Mathf.SmoothStep(_endScale, _startScale, r);
                    _object.transform.localScale = _scaleY0;
                }
                yield return null;
            }
        }
    }
    public virtual void playSfx (AudioClip _sfx)
    {
        this.audio.clip = _sfx;
        // A tap while a clip is still sounding does not restart playback.
        if (!this.audio.isPlaying)
        {
            this.audio.Play();
        }
    }
    public virtual void Main ()
    {
    }
}
