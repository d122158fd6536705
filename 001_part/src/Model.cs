using UnityEngine;
using System;

/// <summary>
/// The model of ControlBase's default build: it holds its view and its message hub.
/// </summary>
[Serializable]
public class Model : MonoBehaviour
{
	public ViewBase Viewer;

	public NotificationCenter Msger;
}
