/*
 * Stores a release-model string in PlayerPrefs at Start, using the inspector's releaseModel. Each
 * enum value writes its own name. If a stored isFullVersion equals 1, the string is overwritten
 * with "Master", whatever enum value was chosen.
 */
using System;
using UnityEngine;

[Serializable]
public enum globalReleaseType
{
	Master,
	FreeWithAds,
	Development
}
[Serializable]
public class globalReleaseManager : MonoBehaviour
{
	public globalReleaseType releaseModel = globalReleaseType.Master;
	public void Start()
	{
		if (releaseModel == globalReleaseType.Master)
		{
			PlayerPrefs.SetString("ReleaseModel", "Master");
		}
		else
		{
			if (releaseModel == globalReleaseType.FreeWithAds)
			{
				PlayerPrefs.SetString("ReleaseModel", "FreeWithAds");
			}
			else
			{
				if (releaseModel == globalReleaseType.Development)
				{
					PlayerPrefs.SetString("ReleaseModel", "Development");
				}
			}
		}
		if (PlayerPrefs.HasKey("isFullVersion"))
		{
			if (PlayerPrefs.GetInt("isFullVersion") == 1)
			{
				PlayerPrefs.SetString("ReleaseModel", "Master");
			}
		}
	}
	public void Update()
	{
	}
}
