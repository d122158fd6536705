/*
 * Animates a chapter list area open or closed by stretching its vertical scale. A release with
 * ClickName "ListShow" or "ListHide" sets ClickLayer.NowClickLayer to 2 or 1 and raises the grow
 * or shrink flag. The on_play_gather_chapter_list notification also raises the shrink flag. Update
 * then moves the y scale by 20 units per second until it reaches its fixed limit, clamps it there,
 * clears the flag and sets the y of Slip_t and Shield_9t.
 */
using System;
using UnityEngine;

[Serializable]
public class GatherHero_Chapter_Animation : MonoBehaviour
{
    public string ClickName;
    public Transform chapter_area_t;
    public Transform Slip_t;
    public Transform Shield_9t;
    
    
    /// <summary>
    /// Set by on_release or the notification, and cleared by Update once the matching scale limit
    /// is reached.
    /// </summary>
    private bool isChangeBig;
    private bool isChangeSmall;
    
    
    public virtual void  Awake()
    {
        isChangeBig = false;
        isChangeSmall = false;
        NotificationCenter.DefaultCenter().AddObserver(this, "on_play_gather_chapter_list");
    }
    
    
    private void  on_play_gather_chapter_list(Notification e)
    {
        isChangeSmall = true;
    }
    
    
    public virtual void  on_release()
    {
        if (ClickName == "ListShow")
        {
            ClickLayer.NowClickLayer = 2;
            isChangeBig = true;
        }
        else if (ClickName == "ListHide")
        {
            ClickLayer.NowClickLayer = 1;
            isChangeSmall = true;
        }
    }
    
    
    public virtual void  Update()
    {
        if (isChangeBig)
        {
            // The change is frame-rate independent. At 60 fps deltaTime is about 0.0167, so each
            // frame adds about 0.33, and going from 0.3930796 to 3.223253 takes about 9 frames.
            float change_y = chapter_area_t.localScale.y + Time.deltaTime * 20;
            Vector3 change_scale = chapter_area_t.localScale;
            change_scale.y = change_y;
            chapter_area_t.localScale = change_scale;

            // Any overshoot is clamped to the exact limit. Slip_t and Shield_9t get their open y
            // positions only once the area is fully open.
            if (chapter_area_t.localScale.y >= 3.223253f)
            {
                float change_y2 = 3.223253f;
                Vector3 change_scale2 = chapter_area_t.localScale;
                change_scale2.y = change_y2;
                chapter_area_t.localScale = change_scale2;
                isChangeBig = false;
                
                float change_y_slip = 1.307432f;
                Vector3 change_localpos = Slip_t.localPosition;
                change_localpos.y = change_y_slip;
                Slip_t.localPosition = change_localpos;
                
                float change_y_shield = 3.527868f;
                Vector3 change_localpos2 = Shield_9t.localPosition;
                change_localpos2.y = change_y_shield;
                Shield_9t.localPosition = change_localpos2;
            }
        }
        
        if (isChangeSmall)
        {
            float change_y = chapter_area_t.localScale.y - Time.deltaTime * 20;
            Vector3 change_scale = chapter_area_t.localScale;
            change_scale.y = change_y;
            chapter_area_t.localScale = change_scale;
            
            // When fully shrunk, the scale is clamped and Slip_t and Shield_9t are moved to local
            // y = -10000, far from the visible area.
            if (chapter_area_t.localScale.y <= 0.3930796f)
            {
                float change_y2 = 0.3930796f;
                Vector3 change_scale2 = chapter_area_t.localScale;
                change_scale2.y = change_y2;
                chapter_area_t.localScale = change_scale2;
                
                isChangeSmall = false;
                
                int change_y_slip = -10000;
                Vector3 change_localpos = Slip_t.localPosition;
                change_localpos.y = change_y_slip;
                Slip_t.localPosition = change_localpos;
                
                int change_y_shield = -10000;
                Vector3 change_localpos2 = Shield_9t.localPosition;
                change_localpos2.y = change_y_shield;
                Shield_9t.localPosition = change_localpos2;
                
            }
        }
    }
}
