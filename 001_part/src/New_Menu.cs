using System;

/// <summary>
/// One entry of the new-feature panel: its icon's cell and scale, whether it is built, and the
/// menu slot (type, id, insert position) it goes to, as Game_Accept_param holds them.
/// </summary>
[Serializable]
public class New_Menu
{
	public int x;
	public int y;
	public int width;
	public int height;
	public float scalex;
	public float scaley;
	public float IsCreat;
	public int Gmenu_type;
	public int Gmenu_id;
	public int Gmenu_insert;
}
