/*
 * Turns a chapter button release into a camera move. The chapter name picks a fixed x position on
 * the map, which is posted as camTween, and then the name itself is posted as
 * setTargetAreaListener. Both go through the shared NotificationCenter, so the button needs no
 * reference to the camera or its listeners.
 */
using System;
using UnityEngine;
[Serializable]
public class ChapterBtn : MonoBehaviour
{
    
    public string ChName;
    
    /// <summary>
    /// Kept between releases, so a name that matches none of the thirteen cases reposts the last
    /// chosen position, or the zero vector if none was chosen yet.
    /// </summary>
    private Vector3 mapPosition;
    
    public virtual void on_release()
    {
        string chapterName = ChName;
        // Each later chapter sits further left. For example, "1" gives x 500 and "2" gives about
        // 490.76, while y and z stay 0.
        if (chapterName == "1")
        {
            mapPosition = new Vector3(5E+02F, 0F, 0F);
        }
        else if (chapterName == "2")
        {
            mapPosition = new Vector3(4.907614E+02F, 0F, 0F);
        }
        else if (chapterName == "3")
        {
            mapPosition = new Vector3(4.815585E+02F, 0F, 0F);
        }
        else if (chapterName == "4")
        {
            mapPosition = new Vector3(4.723499E+02F, 0F, 0F);
        }
        else if (chapterName == "5")
        {
            mapPosition = new Vector3(4.630939E+02F, 0F, 0F);
        }
        else if (chapterName == "6")
        {
            mapPosition = new Vector3(4.539374E+02F, 0F, 0F);
        }
        else if (chapterName == "7")
        {
            mapPosition = new Vector3(4.446531E+02F, 0F, 0F);
        }
        else if (chapterName == "8")
        {
            mapPosition = new Vector3(4.354544E+02F, 0F, 0F);
        }
        else if (chapterName == "9")
        {
            mapPosition = new Vector3(4.261176E+02F, 0F, 0F);
        }
        else if (chapterName == "10")
        {
            mapPosition = new Vector3(4.1683E+02F, 0F, 0F);
        }
        else if (chapterName == "11")
        {
            mapPosition = new Vector3(4.076E+02F, 0F, 0F);
        }
        else if (chapterName == "12")
        {
            mapPosition = new Vector3(3.98401E+02F, 0F, 0F);
        }
        else if (chapterName == "13")
        {
            mapPosition = new Vector3(3.891595E+02F, 0F, 0F);
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "camTween", mapPosition);
        NotificationCenter.DefaultCenter().PostNotification(this, "setTargetAreaListener", ChName);
    }
    
    public virtual void Main()
    {
    }
    
    public ChapterBtn()
    {
    }
}
