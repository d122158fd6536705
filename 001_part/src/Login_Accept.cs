using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Keeps the login the player last signed in with: a file in the data folder (SHUserInfo.DataPath)
/// holding the account on its first line and the password on its second.
/// </summary>
[Serializable]
public class Login_Accept : MonoBehaviour
{
	/// <summary>
	/// The sign panel, holding the boxes sign_in_box1 (account) and sign_in_box2 (password).
	/// </summary>
	public Transform sign_trans;

	public string SaveFile = "people.txt";

	/// <summary>
	/// Fills the boxes from the saved login; with none saved they stay as they are.
	/// </summary>
	public virtual void login_start() {
		string path = Path.Combine( SHUserInfo.DataPath , SaveFile );
		if (!File.Exists( path )) {
			return;
		}
		string[] lines = File.ReadAllLines( path );
		if (lines.Length < 2) {
			return;
		}
		set_box( "sign_in_box1" , lines[0] );
		set_box( "sign_in_box2" , lines[1] );
	}

	/// <summary>
	/// Saves the login that just signed in, and hands its account to the platform SDK.
	/// </summary>
	public virtual void writeFile_option( string _file , string _account , string _password ) {
		Directory.CreateDirectory( SHUserInfo.DataPath );
		File.WriteAllLines( Path.Combine( SHUserInfo.DataPath , _file ) , new string[] { _account , _password } );
		Bonjour.Account = _account;
	}

	private void set_box( string _name , string _text ) {
		Common_Input_KeyBoard box = (Common_Input_KeyBoard)sign_trans.FindChild( _name ).GetComponent( "Common_Input_KeyBoard" );
		box.set_string_keyboard( _text );
	}
}
