using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// The sea map's chapter menu: the chapter on show (on_HxGameLevelsSetCurrentPage, posted by
/// SeamapGameLevels_Init), which the page buttons send, and the camera's step between chapters
/// (chapter 1 at x 500, chapter 13 at about 389, as ChapterBtn places them).
/// </summary>
[Serializable]
public class SeamapMenuData : MonoBehaviour
{
    public static float SHIP_STEP_DIS = 9.236671f;

    public int cur_Chapter = 1;

    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameLevelsSetCurrentPage");
    }

    public virtual void on_HxGameLevelsSetCurrentPage(Notification e)
    {
        cur_Chapter = RuntimeServices.UnboxInt32(e.data);
    }
}
