/*
 * Holds the chapter list's start point and the parts of a chapter button: two arrow nodes, a
 * background, text and a hero head. Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GatherChapter : ViewBase
{
    public Transform Chapter_StartPoint;

    public Transform ChapterBtn;//章节按钮
    public Transform GatherHero_Pages_Arrow1;//章节按钮里的箭头节点1
    public Transform GatherHero_Pages_Arrow90;//章节按钮里的箭头节点2
    public Transform GatherHero_Pages_Bg_Gather;//章节按钮里的背景目录
    public Transform GatherHero_Pages_Text_Con;//章节按钮里的中文
    public Transform GatherHero_HeroHead;

    public override void Awake()
    {
        base.Awake();
    }
}
