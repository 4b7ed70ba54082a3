/*
 * Turns its own object off at load when the saved low-end device flag is set.
 */
using UnityEngine;

public class sunController : MonoBehaviour
{
	
	public void Awake() {
		if(PlayerPrefs.GetInt("runForOldDevices") != 0) {
			this.gameObject.SetActive(false);
		}
	}
	
}
