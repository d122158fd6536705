using UnityEngine;

/// <summary>
/// The waypoints a ship model sails along in the guild fight; the ship starts at path[0].
/// </summary>
[System.Serializable]
public class BangTweenPath : MonoBehaviour
{
	public Transform[] path;
}
