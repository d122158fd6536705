using System;
using UnityEngine;

/// <summary>
/// One soul ball of the guild soul page, read by M_TongBall.
/// </summary>
[Serializable]
public class V_TongBall : MonoBehaviour
{
    public GuiButtonWithEvent BallBtn;
    public GameObject BallBack;
    public GameObject BallPos;
    public Transform BallLevelBox;
    public TextMesh BallLevelText;
    public Animation BallLizi;
    public Animation BallShine;
}
