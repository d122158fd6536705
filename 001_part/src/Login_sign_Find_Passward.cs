/*
 * MonoBehaviour with empty Start, Update and Main methods, so adding it to an object changes
 * nothing.
 */
using System;

[Serializable]
public class Login_sign_Find_Passward : UnityEngine.MonoBehaviour 
{
	public Login_sign_Find_Passward()
	{
	}
    
    public virtual void Start() 
    {
    }
    
    public virtual void Update() 
    {
    }
    
    public virtual void Main() 
    {
    }
}
