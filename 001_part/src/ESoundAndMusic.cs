/*
 * Declares a serializable enum whose four members take the values zero to three.
 */
using UnityEngine;

[System.Serializable]
public enum ESoundAndMusic
{
	Scence_1,
	Scence_2,
	Scence_3,
	Fight,
};
