/*
 * Lets the player cycle one of three materials on each of four character frames with arrow
 * objects, then saves the four choices and loads the game scene. Start applies initialState, and
 * each arrow hit calls setActor, which updates the same initialState array that loadMainGame later
 * writes to PlayerPrefs. Update starts both input coroutines every frame; each ends at once unless
 * its input arrived that frame.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class inputController : MonoBehaviour
{
    public AudioClip tapSfx;
    public GameObject[] imageFrames;
    public Material[] characterMaterials_01;
    public Material[] characterMaterials_02;
    public Material[] characterMaterials_03;
    public Material[] characterMaterials_04;

    public int[] initialState;

    public GameObject startButton;

    public GameObject AvailableInFullPrefab;


    RaycastHit hitInfo;
    Ray ray;

    /// <summary>
    /// Each of the four material arrays must be longer than its initialState entry, or the lookup
    /// throws.
    /// </summary>
    public void Start()
    {
        imageFrames[0].renderer.material = characterMaterials_01[initialState[0]];
        imageFrames[1].renderer.material = characterMaterials_02[initialState[1]];
        imageFrames[2].renderer.material = characterMaterials_03[initialState[2]];
        imageFrames[3].renderer.material = characterMaterials_04[initialState[3]];
    }

    public void Update()
    {
        StartCoroutine(inputManager());
        StartCoroutine(exitWithBackKey());
    }

    /// <summary>
    /// The delay before loading lets the fade flagged by nowLoading.canFade run first.
    /// </summary>
    IEnumerator exitWithBackKey()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            nowLoading.canFade = true;
            yield return new WaitForSeconds(musicPlayer.loadingDelay);
            Application.LoadLevel("Menu");
        }
    }


    IEnumerator inputManager()
    {
        // The first touch ending, or the left mouse button being released, both count as a tap;
        // with neither, the coroutine ends without raycasting.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
        else if (Input.GetMouseButtonUp(0))
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        else
            yield break;

        if (Physics.Raycast(ray, out hitInfo))
        {
            GameObject objectHit = hitInfo.transform.gameObject;
            String objectHitName = hitInfo.transform.gameObject.name;

            // The suffix 01 to 04 picks the frame, the material array and the initialState slot,
            // and L steps back while R steps forward.
            switch (objectHitName)
            {
                case "Arrow_L_01":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[0], 0, -1, characterMaterials_01);
                    break;
                case "Arrow_R_01":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[0], 0, 1, characterMaterials_01);
                    break;
                case "Arrow_L_02":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[1], 1, -1, characterMaterials_02);
                    break;
                case "Arrow_R_02":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[1], 1, 1, characterMaterials_02);
                    break;
                case "Arrow_L_03":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[2], 2, -1, characterMaterials_03);
                    break;
                case "Arrow_R_03":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[2], 2, 1, characterMaterials_03);
                    break;
                case "Arrow_L_04":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[3], 3, -1, characterMaterials_04);
                    break;
                case "Arrow_R_04":
                    StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false));
                    setActor(imageFrames[3], 3, 1, characterMaterials_04);
                    break;

                // The 0.8 second wait lets the tap animation (about a twelfth of a second each
                // way) and sound finish before the fade starts.
                case "StartBTN":
                    StartCoroutine(animateButton(objectHit, 2.3f, 2.8f, true));
                    yield return new WaitForSeconds(0.8f);
                    nowLoading.canFade = true;
                    yield return new WaitForSeconds(musicPlayer.loadingDelay);
                    loadMainGame();
                    break;
            }
        }
    }

    /// <summary>
    /// The index wraps within 0 to 2, so each material array needs at least three entries. For
    /// example, state 2 with step 1 gives 3, which wraps to 0; state 0 with step -1 gives -1, which
    /// wraps to 2.
    /// </summary>
    public void setActor(GameObject _actor, int _actorIndex, float _step, Material[] _characterMaterials)
    {
        int actor = 0;
        actor = (int)(initialState[_actorIndex] + _step);

        if (actor > 2)
            actor = 0;
        if (actor < 0)
            actor = 2;

        initialState[_actorIndex] = actor;

        _actor.renderer.material = _characterMaterials[actor];

        // activeStartButton gets false only when all four slots are 2, and true otherwise.
        if (initialState[0] == 2 && initialState[1] == 2 && initialState[2] == 2 && initialState[3] == 2)
            activeStartButton(false);
        else
            activeStartButton(true);
    }

    /// <summary>
    /// Grows the object from _startScale to _endScale and back, changing Y as well as X only when
    /// _animateY is set.
    /// </summary>
    IEnumerator animateButton(GameObject _object, float _startScale, float _endScale, bool _animateY)
    {
        playSfx(tapSfx);

        float t = 0;

        while (t <= 1.0f)
        {
            // At 60 frames per second deltaTime is about 0.0167, so t rises by about 0.2 a frame
            // and each phase takes about six frames.
            t += Time.deltaTime * 12;
            float scale = Mathf.SmoothStep(_startScale, _endScale, t);
            Vector3 tempScale = _object.transform.localScale;
            tempScale.x = scale;
            _object.transform.localScale = tempScale;

            if (_animateY)
            {
                float scaleY = Mathf.SmoothStep(_startScale, _endScale, t);
                Vector3 tempScaleY = _object.transform.localScale;
                tempScaleY.y = scaleY;
                _object.transform.localScale = tempScaleY;
            }

            yield return null;
        }


        float t2 = 0;

        // SmoothStep clamps t above 1 to the end value, so the last pass leaves X at _endScale and
        // the shrink phase runs.
        if (_object.transform.localScale.x >= _endScale)
        {
            while (t2 <= 1.0f)
            {
                t2 += Time.deltaTime * 12;
                float scale = Mathf.SmoothStep(_endScale, _startScale, t2);
                Vector3 tempScale = _object.transform.localScale;
                tempScale.x = scale;
                _object.transform.localScale = tempScale;

                if (_animateY)
                {
                    float scaleY = Mathf.SmoothStep(_endScale, _startScale, t2);
                    Vector3 tempScaleY = _object.transform.localScale;
                    tempScaleY.y = scaleY;
                    _object.transform.localScale = tempScaleY;
                }

                yield return null;
            }
        }

    }


    public void loadMainGame()
    {
        // Keys PLAYER_1 to PLAYER_4 take initialState[0] to initialState[3].
        for (int i = 1; i < 5; i++)
            PlayerPrefs.SetInt("PLAYER_" + i, initialState[i - 1]);

        print("Save done. Loading main game........");
        Application.LoadLevel("Game");
    }


    public void playSfx(AudioClip _sfx)
    {
        // The clip is replaced even while audio plays, but Play is called only when it is not
        // playing.
        audio.clip = _sfx;

        if (!audio.isPlaying)
            audio.Play();
    }

    public void createDemoText()
    {
        // The copy is placed at (0, 0, -5) with this object's rotation.
        Instantiate(AvailableInFullPrefab, new Vector3(0, 0, -5), transform.rotation);
    }
}
