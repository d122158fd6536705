using System;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// The address of an area's host: an address stays as it is, a name is looked up (its first IPv4
/// address; the name itself when the lookup fails).
/// </summary>
[Serializable]
public class Get_Server_IP
{
	public static string get_ip_by_string( string _host ) {
		IPAddress address;
		if (IPAddress.TryParse( _host , out address )) {
			return address.ToString();
		}
		try {
			foreach (IPAddress found in Dns.GetHostAddresses( _host )) {
				if (found.AddressFamily == AddressFamily.InterNetwork) {
					return found.ToString();
				}
			}
		} catch (SocketException) {
		}
		return _host;
	}
}
