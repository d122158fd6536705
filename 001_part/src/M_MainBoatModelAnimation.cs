/*
 * Picks one of two model animations at random and keeps cross-fading between them, rescheduling
 * itself with Invoke. k is 0 or 1 from a generator seeded with the low 16 bits of the current
 * ticks; the first call plays the chosen clip outright and waits its length, and later calls
 * cross-fade into the chosen clip, redraw k and wait again.
 */
using System;

using UnityEngine;
[Serializable]
public class M_MainBoatModelAnimation : MonoBehaviour
{
	public V_MainBoatModelAnimation Viewer;
	public NotificationCenter Msger;
	
	private string AnimationNameOne;
	private string AnimationNameTwo;
	private string AnimationNameUsual;
	
	private Animation theAnimation;
	private int k;
	System.Random _l_rand;
	
	bool fistPlay;
	
	public virtual void Start()
	{
		init();
	}
	
	private void init()
	{
		AnimationNameOne = Viewer.AnimationNameOne;
		AnimationNameTwo = Viewer.AnimationNameTwo;
		AnimationNameUsual = Viewer.AnimationNameUsual;
		//得到图层
		theAnimation = Viewer.HashMap["Model"].GameObj.GetComponent(typeof(Animation)) as Animation;
		_l_rand = new System.Random(Convert.ToInt32(System.DateTime.Now.Ticks & 65535)); //初始化随机数种子
		k = _l_rand.Next(0,2);
		fistPlay = true;
		ramdom_play();
	}
	
	private void ramdom_play()
	{
		if(fistPlay){
			fistPlay = false;
			fist_play();
		}
		else{
			cross_fade();
		}
		
	}
	
	private void fist_play()
	{
		if(k>0){
			theAnimation.Play(AnimationNameOne);
			Invoke("cross_fade",theAnimation[AnimationNameOne].clip.length);
		}else{
			theAnimation.Play(AnimationNameTwo);
			Invoke("cross_fade",theAnimation[AnimationNameTwo].clip.length);
		}
	}
	
	private void cross_fade()
	{
		if(k>0)
		{
			// The fade lasts the clip length minus 0.2 seconds; the next call then waits for the
			// usual clip's length.
			theAnimation.CrossFade(AnimationNameOne,theAnimation[AnimationNameOne].clip.length-0.2f);
			k = _l_rand.Next(0,2);
			Invoke("cross_fade",theAnimation[AnimationNameUsual].clip.length);
		}
		else
		{
			theAnimation.CrossFade(AnimationNameTwo,theAnimation[AnimationNameTwo].clip.length-0.2f);
			k = _l_rand.Next(0,2);
			Invoke("cross_fade",theAnimation[AnimationNameTwo].clip.length);
		}
	}
}
