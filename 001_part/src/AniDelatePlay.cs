/*
 * Delays an attached animation: on start it stops the animation, waits Sec seconds, then plays it.
 */
using System;
using System.Collections;

[Serializable]
public class AniDelatePlay : UnityEngine.MonoBehaviour
{
    public float Sec;

    public AniDelatePlay () {}

    public virtual System.Collections.IEnumerator Start()
    {
        this.animation.Stop();
        yield return new UnityEngine.WaitForSeconds(Sec);
        this.animation.Play();
    }

    public virtual void Main()
    {
    }
}
