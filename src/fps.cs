/*
 * Shows the average frame rate on this object's TextMesh. Every updateInterval seconds it divides
 * the summed timeScale/deltaTime values by the frame count. For example, 30 frames of 1/60 second
 * at timeScale 1 display 60.00.
 */
using System;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
	public float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float timeleft;
	public void Start()
	{
		timeleft = updateInterval;
	}
	public void Update()
	{
		timeleft -= UnityEngine.Time.deltaTime;
		accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		frames++;
		if (!(timeleft > 0))
		{
			this.GetComponent<TextMesh>().text = string.Empty + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
