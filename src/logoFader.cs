/*
 * Plays the splash sequence. Each entry of logoMaterialArray is shown for logoShowDelay seconds,
 * with a scale and background colour taken at the same index from scaleArray and colorArray. Those
 * two arrays therefore need at least as many entries as there are materials. At each interval
 * boundary the next logo fades in. After the last logo the "Menu" scene is loaded.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class logoFader : MonoBehaviour
{
	public Material[] logoMaterialArray;
	private float startTime;
	private float logoShowDelay = 2.5f;
	private int cnt;
	public Vector2[] scaleArray;
	public Vector3[] colorArray;
	public GameObject backgroundPlane;
	public void Awake()
	{
	}
	public void Start()
	{
		startTime = UnityEngine.Time.timeSinceLevelLoad;
		this.renderer.material = logoMaterialArray[0];
		Color color = this.renderer.material.color;
		color.a = 0.5f;
		this.renderer.material.color = color;
		// A sleep timeout of -1 keeps the screen from dimming.
		UnityEngine.Screen.sleepTimeout = -1;
	}
	public void Update()
	{
		animateLogos();
	}
	public void animateLogos()
	{
		if (!(UnityEngine.Time.timeSinceLevelLoad >= startTime + logoShowDelay))
		{
			this.renderer.material = logoMaterialArray[cnt];
			Vector3 scale = this.transform.localScale;
			scale.x = scaleArray[cnt].x;
			scale.y = scaleArray[cnt].y;
			this.transform.localScale = scale;
			// The colours are stored on a 0 to 255 scale. For example, (255, 128, 0) becomes about
			// (1, 0.5, 0).
			backgroundPlane.renderer.material.color = new Color(colorArray[cnt].x / 255f, colorArray[cnt].y / 255f, colorArray[cnt].z / 255f);
		}
		else
		{
			if (cnt < logoMaterialArray.Length - 1)
			{
				StartCoroutine(whiteFade());
				cnt++;
				// Advancing startTime by the delay, rather than resetting it to the current time,
				// keeps every logo on a fixed 2.5-second schedule.
				startTime += logoShowDelay;
			}
			else
			{
				UnityEngine.Application.LoadLevel("Menu");
			}
		}
	}
	/// <summary>
	/// Alpha is set to zero first, then rises with t to full over about one second.
	/// </summary>
	public IEnumerator whiteFade()
	{
		Color color = this.renderer.material.color;
		color.a = 0;
		this.renderer.material.color = color;
		float t = 0;
		while (t <= 1f)
		{
			t += UnityEngine.Time.deltaTime;
			color = this.renderer.material.color;
			color.a = t;
			this.renderer.material.color = color;
			yield return null;
		}
	}
}
