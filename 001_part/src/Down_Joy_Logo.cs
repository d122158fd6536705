/*
 * Splash step that waits one second after Start and then loads the scene numbered
 * Game_Scence_Info.LoadingScenceNum.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;

[Serializable]
public class Down_Joy_Logo : UnityEngine.MonoBehaviour 
{
	public Down_Joy_Logo()
	{
	}
    
    public  virtual  IEnumerator Start() 
    {
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.Application.LoadLevel(Game_Scence_Info.LoadingScenceNum);
    }
    
    public virtual void Main() 
    {
    }
}
