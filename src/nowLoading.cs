/*
 * Runs a loading overlay and an optional countdown. Awake shows the buy text and counter only when
 * delayed loading is on and the full version is not stored. Start hides the overlay by zeroing its
 * alpha and pushing it back. Once the static canFade turns true, Update starts the fade and the
 * countdown exactly once, guarded by fadeFlag.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class nowLoading : MonoBehaviour
{
	[NonSerialized]
	public static bool canFade;
	private bool fadeFlag;
	public bool useDelayedLoading;
	public GameObject buyText;
	public GameObject counter;
	public void Awake()
	{
		if (PlayerPrefs.GetInt("isFullVersion") == 1)
		{
			useDelayedLoading = false;
			// A zero delay makes count's loop end at once.
			musicPlayer.loadingDelay = 0;
		}
		if (!useDelayedLoading)
		{
			buyText.SetActive(false);
			counter.SetActive(false);
		}
		else
		{
			buyText.SetActive(true);
			counter.SetActive(true);
		}
	}
	public void Start()
	{
		canFade = false;
		fadeFlag = false;
		this.transform.position = new Vector3(0f, 0f, 3f);
		Color color = this.renderer.material.color;
		color.a = 0;
		this.renderer.material.color = color;
	}
	public void Update()
	{
		if (canFade && !fadeFlag)
		{
			fadeFlag = true;
			StartCoroutine(fade());
			StartCoroutine(count());
		}
	}
	public IEnumerator count()
	{
		float lt = musicPlayer.loadingDelay;
		// The counter shows the ceiling of the seconds left, so 4.2 seconds left displays 5.
		while (lt > 0)
		{
			lt -= UnityEngine.Time.deltaTime * 1f;
			counter.GetComponent<TextMesh>().text = Mathf.Ceil(lt).ToString();
			yield return null;
		}
	}
	public IEnumerator fade()
	{
		// The overlay moves from z 3 to z -3 and then reaches full alpha in about half a second.
		this.transform.position = new Vector3(0f, 0f, -3);
		float lt = 0;
		while (lt < 1)
		{
			lt += UnityEngine.Time.deltaTime * 2;
			Color color = this.renderer.material.color;
			color.a = lt;
			this.renderer.material.color = color;
			yield return null;
		}
	}
}
