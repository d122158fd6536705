using System;

[Serializable]
public class Login_sign_Find_Passward : UnityEngine.MonoBehaviour 
{
	public Login_sign_Find_Passward()
	{
	}
    
    public override void Start() 
    {
    }
    
    public override void Update() 
    {
    }
    
    public override void Main() 
    {
    }
}
