using System;

/// <summary>
/// Window ids the scripts pass by name, in Und3WindowId's numbering; none of them is used by
/// another window.
/// </summary>
public class WIN_ID
{
	/// <summary>
	/// The chat page: told to the logic as the window a chat link was clicked in, and posted as
	/// the window that closed.
	/// </summary>
	public const int WIN_ID_CHAT = 20;

	public const int ChatPage = WIN_ID_CHAT;

	/// <summary>
	/// The guild boss switch of the main scene's left info box.
	/// </summary>
	public const int TONGBOSS_UI_SWITCH = 21;
}
