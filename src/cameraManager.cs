using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Turns the camera holder about z to face the seat whose turn it is, 90 degrees a seat.
/// </summary>
[Serializable]
public class cameraManager : MonoBehaviour
{
	[NonSerialized]
	public static int directionIndex;

	public void Start()
	{
		directionIndex = globalGameController.cameraStartPointIndex;
		this.transform.eulerAngles = new Vector3(0, 0, directionIndex * 90);
	}

	/// <summary>
	/// Turns forward from seat _from to seat _to in 0.4 s, within the 0.5 s that its callers wait.
	/// With "NoTurnAtAll" saved as not 0 the camera stays where it is.
	/// </summary>
	public IEnumerator turnCameraWithAnimation(int _from, int _to)
	{
		if (PlayerPrefs.GetInt("NoTurnAtAll") != 0)
		{
			yield break;
		}
		float startAngle = _from * 90;
		float endAngle = startAngle + ((_to - _from + 4) % 4) * 90;
		float t = 0;
		while (t < 1)
		{
			t += Time.deltaTime * 2.5f;
			this.transform.eulerAngles = new Vector3(0, 0, Mathf.Lerp(startAngle, endAngle, t));
			yield return null;
		}
		directionIndex = _to;
	}
}
