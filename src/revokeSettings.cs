/*
 * Applies the board and far background materials saved by the options screen when the scene loads;
 * without a saved key, each object keeps its current material.
 */
using UnityEngine;

public class revokeSettings : MonoBehaviour {
	
	public GameObject farBG;
	public GameObject gameBoard;
	public Material[] farBGMaterial;
	public Material[] gameBoardMaterial;
	

	
	// Use this for initialization
	public void Awake () {
		if(PlayerPrefs.HasKey("SelectedBoard")) {
			gameBoard.renderer.material = gameBoardMaterial[PlayerPrefs.GetInt("SelectedBoard")];
		}
		
		if(PlayerPrefs.HasKey("SelectedFarBG")) {
			farBG.renderer.material = farBGMaterial[PlayerPrefs.GetInt("SelectedFarBG")];
		}
	}

	// Update is called once per frame
	public void Update () {
	}
}
