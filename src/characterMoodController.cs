using System;
using UnityEngine;

/// <summary>
/// The character beside the die: one face while a roll is coming, another once the die settles.
/// </summary>
[Serializable]
public class characterMoodController : MonoBehaviour
{
	public Texture2D[] moodTextures;

	public void adjustCharacterMoodTexture(bool _diceHasSettled)
	{
		if (_diceHasSettled)
		{
			this.renderer.material.mainTexture = moodTextures[1];
		}
		else
		{
			this.renderer.material.mainTexture = moodTextures[0];
		}
	}
}
