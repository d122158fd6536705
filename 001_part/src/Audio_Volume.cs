using UnityEngine;
using System;
using Boo.Lang.Runtime;

/// <summary>
/// The game's volume, in every scene (it lives on the System object from the first scene on): the
/// settings' music slider and sound box post "on_audio_volume" (0..1), which is applied to the
/// listener and kept in SHUserInfo.NowBgMusicVolumn, where the slider starts the next time.
/// </summary>
[Serializable]
public class Audio_Volume : MonoBehaviour
{
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_audio_volume");
	}

	public virtual void on_audio_volume(Notification e)
	{
		SHUserInfo.NowBgMusicVolumn = AudioListener.volume = RuntimeServices.UnboxSingle(e.data);
	}
}
