using UnityEngine;

[System.Serializable]
public class CrossServerWar_Recieve_Click : MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start()
	{
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
	}
	
	public virtual void  Main()
	{
	}
} // end of CrossServerWar_Recieve_Click
