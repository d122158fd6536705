/*
 * Holds both sides' hero objects and force numbers, the close, fight and VS buttons, point arrays,
 * a CopyCat object, move boxes, an empty slip, enemy info and a chapter text. It derives from
 * MonoBehaviour.
 */
using UnityEngine;
using System;
[Serializable]
public class V_GatherBattleArray : MonoBehaviour
{
    public GameObject[] MyHeros;
    public GameObject[] EnemyHeros;
    public GameObject MyForcesNum;
    public GameObject EnemyForcesNum;
    public GuiButtonWithEvent CloseBtn;
    public GuiButtonWithEvent FightBtn;
    public GuiButtonWithEvent VSBtn;
    public GameObject[] OutCheckPoints;
    public GameObject[] D2DPoints; 
    public GameObject CopyCat;
    public GameObject[] ButtonMoveBox; 
    public GameObject EmptySlip; 
    public GameObject GatherEnemyIcon;
    public GameObject GatherEnemyName;
    public GameObject GatherEnemyLevel;
    public ColorTextMain ChapterPraise; 
}
