using UnityEngine;
using System;

/// <summary>
/// The guild siege's fight list window ("Fight List"), as BangFightMain keeps it (its field of this
/// type is never set; the window is driven by SendMessage, set_location and create_list).
/// </summary>
[Serializable]
public class GateFightList : MonoBehaviour
{
}
