/*
 * Spawns the effect prefab at the given index and position, turned about z to match the camera
 * holder's z angle.
 */
using UnityEngine;

public class specialEffects : MonoBehaviour {

	public GameObject[] effect;
	public GameObject cameraHolder;



	public void Start () {
	}
	
	public void Update () {
	}
	
	public void runSpecialEffect(int _effectID, Vector3 _pos) {
		Instantiate(effect[_effectID], _pos, Quaternion.Euler(0, 0, cameraHolder.transform.eulerAngles.z));
	}
}
