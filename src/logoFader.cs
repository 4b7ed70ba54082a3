using System;
using System.Collections;
using Boo.Lang.Runtime;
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
		float a = 0.5f;
		Color x = this.renderer.material.color;
		float y;
		x.a = y = a;
		Color z;
		this.renderer.material.color = z = x;
		// A value of -1 keeps the screen from dimming while the logos run.
		UnityEngine.Screen.sleepTimeout = -1;
	}
	public void Update()
	{
		animateLogos();
	}
	/// <summary>
	/// Each logo shows for logoShowDelay seconds with its own scale and background colour; after
	/// the last one the Menu scene loads.
	/// </summary>
	public void animateLogos()
	{
		if (!(UnityEngine.Time.timeSinceLevelLoad >= startTime + logoShowDelay))
		{
			this.renderer.material = logoMaterialArray[cnt];
			float a = scaleArray[cnt].x;
			Vector3 x = this.transform.localScale;
			float y;
			Vector3 z;
			float f;
			x.x = f = a;
			Vector3 @do;
			this.transform.localScale = @do = x;
			y = scaleArray[cnt].y;
			z = this.transform.localScale;
			float @as;
			z.y = @as = y;
			Vector3 @if;
			this.transform.localScale = @if = z;
			// colorArray holds 0 to 255 channel values, scaled here to Unity's 0 to 1 range.
			backgroundPlane.renderer.material.color = new Color(colorArray[cnt].x / 255f, colorArray[cnt].y / 255f, colorArray[cnt].z / 255f);
		}
		else
		{
			// scaleArray and colorArray must be at least as long as logoMaterialArray, since they
			// share the cnt index.
			if (cnt < logoMaterialArray.Length - 1)
			{
				StartCoroutine(whiteFade());
				cnt++;
				// Adding the delay to startTime rather than reading the clock again keeps the
				// schedule from drifting.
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
		float lt;
		float a = lt = 0;
		Color @do;
		Color x = @do = this.renderer.material.color;
		float @as;
		x.a = @as = a;
		Color @if;
		this.renderer.material.color = @if = x;
		float t = 0;
		while (t <= 1f)
		{
			t += UnityEngine.Time.deltaTime;
			float @is;
			float y = @is = t;
			Color @on;
			Color z = @on = this.renderer.material.color;
			float @or;
			z.a = @or = y;
			Color qr;
			this.renderer.material.color = qr = z;
			yield return null;
		}
	}
}
