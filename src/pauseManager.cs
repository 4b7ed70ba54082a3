/*
 * Pauses and resumes play by setting Time.timeScale to zero and back, showing a pause plane and
 * lowering the audio while paused. LateUpdate toggles the pause on P or Escape, and starts a
 * coroutine that raycasts mouse clicks from the UI camera onto named buttons for pause, continue,
 * reload, exit and sound. Sending the app to the background pauses through OnApplicationPause.
 * isPaused and soundEnabled are static, so other scripts can read them, and Awake resets both.
 */
using UnityEngine;
using System.Collections;

public class pauseManager : MonoBehaviour
{
	enum Page {PLAY, PAUSE};
	/// <summary>
	/// Each toggle path switches on this value, so a pause request while already paused resumes
	/// instead.
	/// </summary>
	Page currentPage = Page.PLAY;

	public static bool soundEnabled;
	public Camera uiCamera;
	public static bool isPaused = false;
	public GameObject tmpSun;
	
	public AudioClip pauseBip;
	
	public GameObject soundButton;
	public Texture2D[] soundBtnTextures;
	
	/// <summary>
	/// Filled by PauseGame and put back by UnPauseGame.
	/// </summary>
	private float savedTimeScale;
	private object pauseFilter;
	public GameObject pausePlane;
	
	public void Awake() {
		// Set to true on every scene load rather than read from the saved soundEnabled key.
		soundEnabled = true;
		isPaused = false;
		
		//unpause the game just in case
		Time.timeScale = 1.0f;
		// Puts back the 0.02 second physics step in case an earlier scene left the game paused.
		Time.fixedDeltaTime = 0.02f;
		
		
		pausePlane.SetActiveRecursively(false);
	}

	public void Start () {
		if(soundEnabled) {
			soundButton.renderer.material.mainTexture = soundBtnTextures[0];
		}else{
			soundButton.renderer.material.mainTexture = soundBtnTextures[1];
		}
	}
	
	
	public void Update () {
	}
	
	
	public void LateUpdate () {
		StartCoroutine(touchManager());
		// P acts on key press and Escape on key release, and either one toggles the current page.
		if(Input.GetKeyDown(KeyCode.P) || Input.GetKeyUp(KeyCode.Escape)) {
			switch(currentPage) {
			case Page.PLAY:
				PauseGame();
				break;
			case Page.PAUSE:
				UnPauseGame();
				break;
			default:
				currentPage = Page.PLAY;
				break;
			}
			

		}
	}

	public void OnApplicationPause(bool _pauseStatus) {
		// Only the move into the background acts; on return the game stays paused until the player
		// resumes.
		if(_pauseStatus) {
			print("paused");
			switch(currentPage) {
			case Page.PLAY:
				PauseGame();
				break;
			case Page.PAUSE:
				// Already paused: the game stays on the pause page.
				break;
			default:
				currentPage = Page.PLAY;
				break;
			}
		}
	}


	public IEnumerator touchManager() {
		
		if(Input.GetMouseButtonUp(0)) {
			
			RaycastHit hitInfo = new RaycastHit();
			Ray ray = uiCamera.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast (ray, out hitInfo)) {
				string objectHitName = hitInfo.transform.gameObject.name;
				
				
				switch(objectHitName) {
				case "PauseBtn":
					switch(currentPage) {
					case Page.PLAY:
						PauseGame();
						break;
					case Page.PAUSE:
						UnPauseGame();
						break;
					default:
						currentPage = Page.PLAY;
						break;
					}
					break;
				case "_pauseContiune":
					playSfx(pauseBip);
					switch(currentPage) {
					case Page.PLAY:
						PauseGame();
						break;
					case Page.PAUSE:
						UnPauseGame();
						break;
					default:
						currentPage = Page.PLAY;
						break;
					}
					break;
					
					
				case "_pauseReload":
					playSfx(pauseBip);
					// Time scale and volume are reset before the wait, since WaitForSeconds uses
					// scaled time and would never end at a scale of 0.
					Time.timeScale = 1.0f;
					Time.fixedDeltaTime = 0.02f;
					AudioListener.volume = 1.0f;
					
					yield return new WaitForSeconds(0.4f);        
					Application.LoadLevel (Application.loadedLevelName);
					break;
					
				case "SoundBtn":
					// Flips the sound flag, swaps the button texture, saves 0 or 1, and sets the
					// volume to full or silent at once, even while paused.
					if(soundEnabled) {
						soundEnabled = false;
						soundButton.renderer.material.mainTexture = soundBtnTextures[1];
						PlayerPrefs.SetInt("soundEnabled", 0);
						AudioListener.volume = 0.0f;
					}else{
						soundEnabled = true;
						soundButton.renderer.material.mainTexture = soundBtnTextures[0];
						PlayerPrefs.SetInt("soundEnabled", 1);
						AudioListener.volume = 1.0f;
					}
					break;
					
				case "_pauseExit":
					playSfx(pauseBip);
					Time.timeScale = 1.0f;
					Time.fixedDeltaTime = 0.02f;
					AudioListener.volume = 1.0f;

					yield return new WaitForSeconds(0.4f);
					Application.LoadLevel ("Menu");
					break;
				}//end of switch
			}//end of raycast
		}//end of input click
	}
	
	/// <summary>
	/// Adds 0.25 to the x scale and then to the y scale, so (1, 1, 1) becomes (1.25, 1.25, 1).
	/// </summary>
	public void makeButtonBigger(GameObject _objectHit) {
		//add some size on the feedback button!
		float scaleX = _objectHit.transform.localScale.x +0.25f;
		Vector3 newScaleV3 = _objectHit.transform.localScale;
		float scaleY;
		Vector3 newScaleY;
		newScaleV3.x = scaleX;
		_objectHit.transform.localScale = newScaleV3;
		
		scaleY = _objectHit.transform.localScale.y +0.25f;
		newScaleY = _objectHit.transform.localScale;
		
		newScaleY.y = scaleY;
		_objectHit.transform.localScale = newScaleY;
	}

	
	
	
	
	
	public void PauseGame() {
		
		isPaused = true;
		// Stored so that UnPauseGame can restore whatever scale was in use before the pause.
		savedTimeScale = Time.timeScale;
		Time.timeScale = 0.0f;
		
		// Audio is ducked while paused, unless the sound button muted it. UnPauseGame sets it back
		// to what the sound button chose.
		AudioListener.volume = soundEnabled ? 0.2f : 0.0f;
		
		
		pausePlane.SetActiveRecursively(true);

		currentPage = Page.PAUSE;
	}
	
	public void UnPauseGame() {
		isPaused = false;
		
		Time.timeScale = savedTimeScale;
		Time.fixedDeltaTime = 0.02f;
		
		AudioListener.volume = soundEnabled ? 1.0f : 0.0f;
		soundButton.renderer.material.mainTexture = soundBtnTextures[soundEnabled ? 0 : 1];
		
		pausePlane.SetActiveRecursively(false);

		currentPage = Page.PLAY;
	}
	
	public bool IsGamePaused() {
		// Reads the time scale rather than isPaused, so it is also true when another script sets
		// the scale to 0.
		if (Time.timeScale == 0) {
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Starts playback only when the source is idle, so a click during a sound does not restart it.
	/// </summary>
	public void playSfx(AudioClip _sfx) {
		audio.clip = _sfx;
		if(!audio.isPlaying) {
			audio.Play();
		}
	}
	
}
