/*
 * Flips its Tick renderer's visibility on each release, so the tick's shown state records the
 * checkbox choice.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class UpgradeStar_Button_SelectBox : MonoBehaviour {
    public GameObject Tick;
    public virtual void on_release() {
        if (this.Tick.renderer.enabled) this.Tick.renderer.enabled = false; else this.Tick.renderer.enabled = true;
    }
    
}
