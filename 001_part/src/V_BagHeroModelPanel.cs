/*
 * Serialized references for the bag hero model panel: head objects, a selection background, the
 * model parent, a HeroModelChangeSlip and five animation clips split into in and out, left and
 * right.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BagHeroModelPanel : MonoBehaviour 
{
    	public BagHeroModelHeadObj[] AllHeroModelHead;
	
		public Transform HeadSelectBgObj;
	
		public Transform RoleParent;
		
		public HeroModelChangeSlip HeroSlip;
		
		public AnimationClip InClip;
		
		public AnimationClip InClipL;
		
		public AnimationClip OutClipL;
		
		public AnimationClip InClipR;
		
		public AnimationClip OutClipR;
		
}
