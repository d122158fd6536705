/*
 * Each release toggles the protection_Tick renderer, hiding it when shown and showing it when
 * hidden; qualification_Tick is left untouched.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class jv : MonoBehaviour
{
    public GameObject qualification_Tick;
    public GameObject protection_Tick;

    public jv()
    {
    }

    public virtual void on_release()
    {
        if (this.protection_Tick.renderer.enabled)
            this.protection_Tick.renderer.enabled = false;
        else
            this.protection_Tick.renderer.enabled = true;
    }
}
