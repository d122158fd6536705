/*
 * Holds a single Transform reference and derives directly from MonoBehaviour.
 */
using System;
using UnityEngine;
[Serializable]
public class V_DeifyFail : MonoBehaviour
{
	public Transform _trans;
}
