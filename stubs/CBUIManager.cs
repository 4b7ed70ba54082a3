// Stand-in for the ad service that MenuManager.Start calls: it says that a full-screen ad was asked
// for and shows none.
using UnityEngine;

public static class CBUIManager
{
	public static void showFullAd()
	{
		Debug.Log("full-screen ad asked for (none is shown)");
	}
}
