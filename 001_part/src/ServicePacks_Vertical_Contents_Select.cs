using UnityEngine;
using System;

/// <summary>
/// One activity of the packs' left column (scene version), as ServicePacks_Init fills it (Contents,
/// Data, Type, its 1-based slot). No loaded view holds the scene version, so its members do nothing.
/// </summary>
[Serializable]
public class ServicePacks_Vertical_Contents_Select : MonoBehaviour {
    public bool IsPast;
    public Transform ServicePacksObject;
    public string content;
    public string type;
    public object contentsData;
    public int selectNum;

    public virtual void initFunction() {
    }

    public virtual void showRewardContent() {
    }
}
