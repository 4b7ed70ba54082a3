/*
 * Runs the options screen, where the player cycles the board and far background materials with
 * arrow objects, toggles a low-end graphics flag and a camera flag with checkboxes, and goes back
 * to the menu. Awake loads the saved flags and selections from PlayerPrefs into the fields and the
 * initialState array. Start then applies the two chosen materials, so initialState must be filled
 * before Start indexes the material arrays. Each frame, Update starts coroutines that raycast a
 * tap or click and act on the hit object's name. The checkboxes write PlayerPrefs at once, while
 * the two selections are saved only in loadMainMenu.
 */
using UnityEngine;
using System.Collections;

public class optionController : MonoBehaviour
{
	public AudioClip tapSfx;

	public GameObject boardFrame;
	public Material[] boardMaterials;
	public GameObject farBGFrame;
	public Material[] farBGMaterials;
	/// <summary>
	/// Slot 0 holds the selected board index and slot 1 the far background index; setActor changes
	/// them and loadMainMenu saves them.
	/// </summary>
	public int[] initialState;
	public bool setForLowLevelDevices;
	public GameObject checkMarkGfx;


	public bool setCameraFix;
	public GameObject checkMarkCamera;

	public GameObject AvailableInFullPrefab;

	/// <summary>
	/// Shared by every inputManager run; both fields are reassigned before each raycast.
	/// </summary>
	RaycastHit hitInfo = new RaycastHit();
	Ray ray;
	
	public void Awake() {
		// A missing key reads as 0, so each flag starts off until it has been saved as 1.
		if(PlayerPrefs.GetInt("runForOldDevices") != 0) {
			setForLowLevelDevices = true;
			checkMarkGfx.renderer.enabled = true;

		}else{
			setForLowLevelDevices = false;
			checkMarkGfx.renderer.enabled = false;
		}

		if(PlayerPrefs.GetInt("NoTurnAtAll") != 0) {
			setCameraFix = true;
			checkMarkCamera.renderer.enabled = true;
		}else{
			setCameraFix = false;
			checkMarkCamera.renderer.enabled = false;
		}

		//recall saved game states for major assets
		if(PlayerPrefs.HasKey("SelectedBoard")) {
			// Without a saved key, the inspector value in initialState stays in use.
			initialState[0] = PlayerPrefs.GetInt("SelectedBoard");
		}

		if(PlayerPrefs.HasKey("SelectedFarBG")) {
			initialState[1] = PlayerPrefs.GetInt ("SelectedFarBG");
		}
		

	}

	public void Start () {

		// The indices are used without a range check, so each must fall inside its material array.
		boardFrame.renderer.material = boardMaterials[initialState[0]];
		farBGFrame.renderer.material = farBGMaterials[initialState[1]];
	}

	public void Update () {
	
		// A new pair of coroutines starts every frame; each ends at once unless there was input
		// this frame.
		StartCoroutine(inputManager());
		StartCoroutine(exitWithBackKey());
	}

	public IEnumerator exitWithBackKey() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			nowLoading.canFade = true;
            yield return new WaitForSeconds(musicPlayer.loadingDelay);
			loadMainMenu();
		}
	}


	public IEnumerator inputManager() {
		// A finished first touch is checked before a mouse release; with neither, the coroutine
		// stops without raycasting.
		if(Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended) {
			ray = Camera.main.ScreenPointToRay (Input.touches[0].position);
		}else if(Input.GetMouseButtonUp(0)){
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		}else{
			yield break;
		}
		
		if(Physics.Raycast (ray, out hitInfo)) {
			GameObject objectHit = hitInfo.transform.gameObject;
			string objectHitName = hitInfo.transform.gameObject.name;
			print(objectHitName);
			switch(objectHitName) {
				
				case "Arrow_L_01":
					StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false)); 	
					// Board indices wrap within 0 to 3, so boardMaterials needs at least four
					// entries; the background arrows wrap within 0 to 8 and need nine.
					setActor(boardFrame, 0, -1, boardMaterials, 0, 3);
				break;
				case "Arrow_R_01":
					StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false)); 	
					setActor(boardFrame, 0, 1, boardMaterials, 0, 3);
				break;
				case "Arrow_L_02":
					StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false)); 	
					setActor(farBGFrame, 1, -1, farBGMaterials, 0, 8);
				break;
				case "Arrow_R_02":
					StartCoroutine(animateButton(objectHit, 1.5f, 1.9f, false)); 	
					setActor(farBGFrame, 1, 1, farBGMaterials, 0, 8);
				break;
				case "Checkbox-Gfx":
					// The checkboxes are not scaled, so they play the tap sound here themselves.
					playSfx(tapSfx);
					setHardwareSettings();
				break;
				case "Checkbox-Camera":
					playSfx(tapSfx);
					setCameraFixed();
				break;        
				case "BackButton":
					// The button animation runs alongside the loading wait, and loadMainMenu then
					// saves the selections before the scene changes.
					StartCoroutine(animateButton(objectHit, 2.21f, 2.7f, false)); 
					nowLoading.canFade = true;
                    yield return new WaitForSeconds(musicPlayer.loadingDelay);
					loadMainMenu();
				break;
				
			}//end of switch
		}//end of raycast
	}

	/// <summary>
	/// Flips the low-end flag, shows or hides its check mark, and saves 1 or 0 at once.
	/// </summary>
	public void setHardwareSettings() {
		if(setForLowLevelDevices) {
			setForLowLevelDevices = false;
			checkMarkGfx.renderer.enabled = false;
			PlayerPrefs.SetInt("runForOldDevices", 0);
		}else{
			setForLowLevelDevices = true;
			checkMarkGfx.renderer.enabled = true;
			PlayerPrefs.SetInt("runForOldDevices", 1);
		}
	}

	public void setCameraFixed() {
		if(setCameraFix) {
			setCameraFix = false;
			checkMarkCamera.renderer.enabled = false;
			PlayerPrefs.SetInt("NoTurnAtAll", 0);
		}else{
			setCameraFix = true;
			checkMarkCamera.renderer.enabled = true;
			PlayerPrefs.SetInt("NoTurnAtAll", 1);
		}
	}

	/// <summary>
	/// Adds _step to the stored index and wraps past either limit to the other end. Example with
	/// limits 0 and 3: index 3 plus 1 gives 4, which is above 3 and becomes 0; index 0 minus 1
	/// gives -1, which becomes 3. The result is stored and its material applied.
	/// </summary>
	public void setActor(GameObject _actor, int _actorIndex, float _step, Material[] _characterMaterials, int _limMin, int _limMax) {
		
		int newIndex = 0;
		newIndex =  (int)(initialState[_actorIndex] + _step);
		
		//crop end limits
		if(newIndex > _limMax) {
			newIndex = _limMin;
		}
		
		//crop start limits
		if(newIndex < _limMin) {
			newIndex = _limMax;
		}
		
		
		initialState[_actorIndex] = newIndex;
		_actor.renderer.material = _characterMaterials[newIndex];
	}
	
	
	
	
	
	/// <summary>
	/// Plays the tap sound, then grows the x scale from _startScale to _endScale over about a
	/// twelfth of a second, since t rises by twelve times the frame time. It then shrinks the scale
	/// back the same way. The y scale follows only when _animateY is true.
	/// </summary>
	public IEnumerator animateButton(GameObject _object, float _startScale, float _endScale, bool _animateY) {
		playSfx(tapSfx);
		float t = 0;
		
		while(t <= 1.0f) {
			t += Time.deltaTime*12;
			float newScale = Mathf.SmoothStep(_startScale, _endScale, t);
			Vector3 tempScale = _object.transform.localScale;
			tempScale.x = newScale;
			_object.transform.localScale = tempScale;
			
			if(_animateY) {
				float newScaleY = Mathf.SmoothStep(_startScale, _endScale, t);
				Vector3 tempScaleY = _object.transform.localScale;
				tempScaleY.y = newScaleY;
				_object.transform.localScale = tempScaleY;
			}
			yield return null;
		}
		
		
		float r = 0;
		// On the last pass t is above 1, and SmoothStep clamps it, so x ends at _endScale and the
		// return phase runs unless the scale was changed elsewhere.
		if(_object.transform.localScale.x >= _endScale) {
			while(r <= 1.0f) {
				r += Time.deltaTime*12;
				float newScale = Mathf.SmoothStep(_endScale, _startScale, r);
				Vector3 tempScale = _object.transform.localScale;
				tempScale.x = newScale;
				_object.transform.localScale = tempScale;
				
				if(_animateY) {
					float newScaleY = Mathf.SmoothStep(_endScale, _startScale, r);
					Vector3 tempScaleY = _object.transform.localScale;
					tempScaleY.y = newScaleY;
					_object.transform.localScale = tempScaleY;
				}
				yield return null;
			}
		}
	}
	
	//go back to main menu and save states
	public void loadMainMenu() {

		// The selections persist only when the menu is left through here.
		PlayerPrefs.SetInt("SelectedBoard", initialState[0]);
		PlayerPrefs.SetInt("SelectedFarBG", initialState[1]);
		


		print("Save done. Loading main game........");
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// Sets the clip and starts playback only if the source is idle, so a tap while a sound is
	/// still playing does not start it again.
	/// </summary>
	public void playSfx(AudioClip _sfx) {
		audio.clip = _sfx;
		if(!audio.isPlaying) {
			audio.Play();
		}
	}


	public void createDemoText() {
		// Spawns the prefab at z -5 with this object's rotation.
		Instantiate(AvailableInFullPrefab, new Vector3(0, 0, -5), this.transform.rotation);
	}


}
