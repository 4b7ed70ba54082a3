using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// State of one bean, read and written by globalGameController: whether it is on the board, may
/// enter or move with the current roll, stands in its home lane or is parked for good, and where.
/// </summary>
[Serializable]
public class beanManager : MonoBehaviour
{
	public bool isInGame;
	public bool canEnterTheGame;
	public bool isMovable;
	public bool isInSafeCells;
	public bool isForeverAtRest;
	public int standingCell;
	public int safeCellStanding;
	public GameObject smokeFX;

	/// <summary>
	/// Shows the smoke for the 0.75 s that the fast move on a 6 lasts, then hides it.
	/// </summary>
	public IEnumerator makeSmokeFX(bool _show)
	{
		smokeFX.SetActive(_show);
		yield return new WaitForSeconds(0.75f);
		smokeFX.SetActive(false);
	}
}
