/*
 * Shows a success banner: setTextAll writes the same yellow text to the main label and each clone,
 * and AnimaPlay brings the banner to local z 0, plays its animation and hides it once the clip
 * ends.
 */
using System;
using UnityEngine;

[System.Serializable]
public class M_StrengthenSucceed : MonoBehaviour
{

    public V_StrengthenSucceed Viewer;
    public NotificationCenter Msger;
    // Use this for initialization
    public virtual void Start()
    {

        init();
    }
    void init()
    {
    }
    public virtual void setTextAll(string _str) {
        Viewer._text.text = ColorFont.getColorText("#ffff00", _str);
        int size = Viewer.TextClone.Length;
        for (int i = 0; i < size; i++)
            Viewer.TextClone[i].text = ColorFont.getColorText("#ffff00", _str);
    }
    public virtual void AnimaPlay() {
        Viewer.transform.localPosition = new Vector3(Viewer.transform.localPosition.x, Viewer.transform.localPosition.y, 0);
        Viewer._trans.animation.Play();
        // Invoke finds Hide by name, so renaming it breaks the call; e.g. a 1.5 s clip hides at
        // 1.6 s.
        Invoke("Hide", Viewer._trans.animation.clip.length + 0.1f);
    }
    void Hide() {
        Viewer.transform.position = new Vector3(Viewer.transform.position.x, Viewer.transform.position.y, -1100);
    }
}
