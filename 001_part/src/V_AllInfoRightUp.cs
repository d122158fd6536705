/*
 * Serialized references for a top-right info area: parent and position transforms, money and
 * exploit objects, and two background objects.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_AllInfoRightUp : ViewBase 
{
    	public Transform PartentObj;

		public Transform PositionObj;

		public GameObject Money_obj;

		public GameObject Exploit_obj;

		public GameObject One_Bg;

		public GameObject Two_Bg;
	
	    public override void Awake()
        {
            base.Awake();
        }
}
