using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The MD5 of a request's signing text, as lower-case hex.
/// </summary>
[Serializable]
public class md5CS
{
	public static string Md5Sum( string strToEncrypt ) {
		byte[] hash = MD5.HashData( Encoding.UTF8.GetBytes( strToEncrypt ) );
		StringBuilder hex = new StringBuilder();
		foreach (byte b in hash) {
			hex.Append( b.ToString( "x2" ) );
		}
		return hex.ToString();
	}
}
