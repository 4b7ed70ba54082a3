/*
 * Runs the power slider. FixedUpdate moves it while the mouse is held, sliderCanMove is set, a
 * human is playing, and no roll has been taken yet. Moving the slider updates the static
 * sliderPower. When the button is released away from the start point, Update starts the return
 * animation. That animation briefly raises canHumanRollTheDice for diceController and then resets
 * the power. Awake resets all the shared statics.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class diceSliderController : MonoBehaviour
{
	public Camera UICamera;
	[NonSerialized]
	public static bool sliderCanMove;
	[NonSerialized]
	public static bool backToStartAnimateFlag;
	[NonSerialized]
	public static bool isAtStartPoint;
	[NonSerialized]
	public static float sliderPower;
	[NonSerialized]
	public static bool canHumanRollTheDice;
	private Vector3 startingPosition;
	[NonSerialized]
	public static bool justOneRollPerTurnFlag;
	public AudioClip sliderStressSfx;
	public AudioClip sliderReleaseSfx;
	private Vector3 _sliderPos;

	public void Awake()
	{
		sliderCanMove = false;
		backToStartAnimateFlag = false;
		isAtStartPoint = true;
		startingPosition = this.transform.position;
		canHumanRollTheDice = false;
		justOneRollPerTurnFlag = false;
		sliderPower = 0;
	}
	public void Update()
	{
		if (!Input.GetMouseButton(0) && !isAtStartPoint && !backToStartAnimateFlag)
		{
			// backToStartAnimateFlag prevents a new return coroutine from starting on every frame
			// while one is already running.
			StartCoroutine(moveSliderBackToStart(this.transform.position));
		}
	}
	public IEnumerator moveSliderBackToStart(Vector3 _prevPos)
	{
		backToStartAnimateFlag = true;
		this.audio.Stop();
		float t = 0;
		while (t <= 1)
		{
			// The factor 16 makes the return take about one sixteenth of a second.
			t += UnityEngine.Time.deltaTime * 16;
			Vector3 position = this.transform.position;
			position.y = Mathf.SmoothStep(_prevPos.y, startingPosition.y, t);
			this.transform.position = position;
			yield return null;
		}
		// When the loop ends, t is above 1, so this block runs. It blocks further dragging this
		// turn and opens a short roll window before resetting the power.
		if (!(t < 1))
		{
			justOneRollPerTurnFlag = true;
			sliderCanMove = true;
			backToStartAnimateFlag = false;
			canHumanRollTheDice = true;
			// canHumanRollTheDice stays true until the coroutine resumes, which gives
			// diceController one chance to read it.
			yield return typeof(WaitForEndOfFrame);
			canHumanRollTheDice = false;
			sliderPower = 0;
			isAtStartPoint = true;
		}
	}
	public void FixedUpdate()
	{
		if (Input.GetMouseButton(0) && sliderCanMove)
		{
			if (!backToStartAnimateFlag)
			{
				if (globalGameController.isHumanPlaying)
				{
					if (!backToStartAnimateFlag)
					{
						if (!justOneRollPerTurnFlag)
						{
							sliderMovemnt();
						}
					}
				}
			}
		}
	}
	public void sliderMovemnt()
	{
		isAtStartPoint = false;
		canHumanRollTheDice = false;
		_sliderPos = UICamera.ScreenToWorldPoint(Input.mousePosition);
		_sliderPos.z = -5;
		_sliderPos.x = 0;
		Vector3 position = this.transform.localPosition;
		position.y = _sliderPos.y;
		this.transform.localPosition = position;
		// The local Y is clamped to the range -4.5 to 1.5, a span of 6 units.
		if (!(this.transform.localPosition.y <= 1.5f))
		{
			position = this.transform.localPosition;
			position.y = 1.5f;
			this.transform.localPosition = position;
		}
		else
		{
			if (!(this.transform.localPosition.y >= -4.5f))
			{
				position = this.transform.localPosition;
				position.y = -4.5f;
				this.transform.localPosition = position;
			}
		}
		// The power is the distance below the top, divided by 6. Y 1.5 gives 0, Y -1.5 gives 0.5,
		// and Y -4.5 gives 1.
		sliderPower = Mathf.Abs(this.transform.localPosition.y - 1.5f) / 6;
		playSfx(sliderStressSfx, true);
	}
	public void playSfx(AudioClip _sfx, bool _usePitch)
	{
		this.audio.clip = _sfx;
		if (_usePitch)
		{
			// The looped pitch rises from 1 to 2 as the power goes from 0 to 1.
			this.audio.pitch = 1 + sliderPower;
			this.audio.loop = true;
		}
		else
		{
			this.audio.pitch = 1f;
			this.audio.loop = false;
		}
		if (!this.audio.isPlaying)
		{
			this.audio.Play();
		}
	}
}
