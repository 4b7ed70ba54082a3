/*
 * Drives the dice object. LateUpdate polls input while inputEnabled is true and tilts the dice to
 * follow the slider's power. A roll starts when globalGameController allows it and either
 * diceSliderController signals a human release or an AI player is on turn. The roll clears
 * canRollDice, blocks input for one second, spins the dice, snaps it to the face for
 * globalGameController.diceNumber, and then calls diceResponse. Turn state is shared through
 * static fields on globalGameController and diceSliderController.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class diceController : MonoBehaviour
{
	public Camera UICamera;
	public GameObject globalController;
	public GameObject characterMoodsObject;
	private bool inputEnabled;
	public AudioClip rollDiceSfx;
	public AudioClip rollSixSfx;
	private RaycastHit hitInfo = new RaycastHit();
	private Ray ray;
	public void Awake()
	{
		inputEnabled = true;
	}
	public void LateUpdate()
	{
		if (inputEnabled)
		{
			this.inputManager();
		}
		adjustDiceFaceWithStartingPower();
	}
	/// <summary>
	/// The tilt follows the slider power: power 0.5 gives a Y angle of 180 + 45 = 225 degrees. The
	/// method returns early while the slider sits at its start point.
	/// </summary>
	public void adjustDiceFaceWithStartingPower()
	{
		if (diceSliderController.isAtStartPoint)
		{
			return;
		}
		if (!(diceSliderController.sliderPower <= 0))
		{
			this.transform.rotation = Quaternion.Euler( -35f, 180 + diceSliderController.sliderPower * 90, 225f);
		}
	}
	/// <summary>
	/// Only the else branch starts a roll. It runs on frames where neither the touch-end branch nor
	/// the mouse-up branch matched.
	/// </summary>
	public void inputManager()
	{
		if (Input.touches.Length > 0 &&
		    Input.touches[0].phase == TouchPhase.Ended && 
		    globalGameController.canRollDice &&
		    globalGameController.isHumanPlaying)
		{
		}
		else if (Input.GetMouseButtonUp(0) && 
		         globalGameController.canRollDice &&
		         globalGameController.isHumanPlaying)
		{
		}
		else
		{
			if (globalGameController.canRollDice &&
			    globalGameController.isHumanPlaying && 
			    diceSliderController.canHumanRollTheDice)
			{
				// Clearing canRollDice first means a second roll needs
				// globalGameController.canRollDice to be true again, even after reactiveInput
				// restores input.
				globalGameController.canRollDice = false;
				inputEnabled = false;
				StartCoroutine(reactiveInput());
				StartCoroutine(rollDice(globalGameController.diceNumber));
			}
			else
			{
				if (globalGameController.canRollDice &&
				    !globalGameController.isHumanPlaying)
				{
					globalGameController.canRollDice = false;
					inputEnabled = false;
					StartCoroutine(reactiveInput());
					StartCoroutine(rollDice(globalGameController.diceNumber));
				}
			}
			return;
		}
		if (Physics.Raycast(ray,out hitInfo))
		{
			string objectHitName = hitInfo.transform.gameObject.name;
			if (objectHitName == "Dice")
			{
			}
		}
	}
	/// <summary>
	/// The mood texture is switched off for the spin and back on after diceResponse. The result
	/// face comes from the argument, not from the spin.
	/// </summary>
	public IEnumerator rollDice(int _diceNumber)
	{
		characterMoodsObject.GetComponent<characterMoodController>().adjustCharacterMoodTexture(false);
		float turnSpeed = diceSliderController.sliderPower;
		float turnLength = 0;
		// Slider power maps to spin values. For example, power 0.1 gives speed 0.6 and length 0.9,
		// and power 0.3 gives 0.8 and 0.75. Power 0.7 keeps speed 0.7 with length 0.6, and power
		// above 0.95 gives 1.95 and 0.4.
		if (globalGameController.isHumanPlaying)
		{
			if (!(turnSpeed >= 0.25f))
			{
				turnSpeed = 0.6f;
				turnLength = 0.9f;
			}
			else if (!(turnSpeed < 0.25f) && !(turnSpeed >= 0.5f))
			{
				turnSpeed = 0.8f;
				turnLength = 0.75f;
			}
			else if (!(turnSpeed < 0.5f) && !(turnSpeed >= 9.5f))
			{
				turnLength = 0.6f;
			}
			if (!(turnSpeed <= 0.95f))
			{
				turnSpeed = 1.95f;
				turnLength = 0.4f;
			}
		}
		else
		{
			// AI rolls use fixed values, so the spin lasts about 1 / 0.5 = 2 seconds.
			turnSpeed = 1;
			turnLength = 0.5f;
		}
		playSfx(rollDiceSfx, 0.5f);
		float lt = 0;
		// lt grows by deltaTime times turnLength, so the spin lasts about 1 / turnLength seconds.
		// A length of 0.4 gives roughly 2.5 seconds.
		while (lt < 1)
		{
			lt += UnityEngine.Time.deltaTime * turnLength;
			this.transform.rotation = Quaternion.Euler(new Vector3(lt * -1, lt * -2000 * turnSpeed, lt * 150 * turnSpeed));
			yield return null;
		}
		// Each value from 1 to 6 has a fixed resting rotation. Any other value leaves the dice at
		// the spin's last angle, and diceResponse is still called.
		if (_diceNumber == 1)
		{
			this.transform.rotation = Quaternion.Euler(new Vector3(31f,  0f, 315f));
		}
		else if (_diceNumber == 2)
		{
			this.transform.rotation = Quaternion.Euler(new Vector3(31f, 120f,  45f));
		}
		else if (_diceNumber == 3)
		{
			this.transform.rotation = Quaternion.Euler(new Vector3(31f, 120f, 135f));
		}
		else if (_diceNumber == 4)
		{
			this.transform.rotation = Quaternion.Euler(new Vector3(35f, 120f, 310f));
		}
		else if (_diceNumber == 5)
		{
			this.transform.rotation = Quaternion.Euler(new Vector3(31f, 120f, 225f));
		}
		else if (_diceNumber == 6)
		{
			this.transform.rotation = Quaternion.Euler(new Vector3(-31f, 180f, 225f));
			playSfx(rollSixSfx, 1);
		}
		globalController.GetComponent<globalGameController>().diceResponse();
		characterMoodsObject.GetComponent<characterMoodController>().adjustCharacterMoodTexture(true);
	}
	public IEnumerator reactiveInput()
	{
		yield return new WaitForSeconds(1f);
		inputEnabled = true;
	}
	/// <summary>
	/// The clip and volume are replaced, but Play is called only when the source is idle.
	/// </summary>
	public void playSfx(AudioClip _sfx, float _volume)
	{
		this.audio.clip = _sfx;
		this.audio.volume = _volume;
		if (!this.audio.isPlaying)
		{
			this.audio.Play();
		}
	}
}
