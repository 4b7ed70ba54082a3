/*
 * Declares enums for the page state, the control type of each of four seats (human, AI or none),
 * and whose turn it is. Every member has an explicit value counting up from 0.
 */
using System;

[Serializable]
public enum Page
{
	PLAY = 0,

	PAUSE = 1
}

[Serializable]
public enum player_1_type
{
	PLAYER = 0,
	AI = 1,
	NONE = 2
}

[Serializable]
public enum player_2_type
{
	PLAYER = 0,
	AI = 1,
	NONE = 2
}

[Serializable]
public enum player_3_type
{
	PLAYER = 0,
	AI = 1,
	NONE = 2
}

[Serializable]
public enum player_4_type
{
	PLAYER = 0,
	AI = 1,
	NONE = 2
}

[Serializable]
public enum turns
{
	PLAYER_1 = 0,
	PLAYER_2 = 1,
	PLAYER_3 = 2,
	PLAYER_4 = 3
}
