/*
 * Moves a page and its embedded role model in response to four notifications. Hide shifts the page
 * 100 units along world x, and show returns it to the x captured in Awake. The role handlers place
 * the Role child's Role_Operation at a fixed world point, or far outside the view.
 */
using UnityEngine;


[System.Serializable]
public class Game_People_Common_Show_Hide : MonoBehaviour
{
	float OrginPosX;
	Role_Operation role_js;

	public virtual void Awake()
	{
		role_js = (Role_Operation) transform.FindChild( "Role" ).GetComponent( "Role_Operation" );
		NotificationCenter.DefaultCenter().AddObserver(this, "game_people_common_page_hide");
		NotificationCenter.DefaultCenter().AddObserver(this, "game_people_common_page_show");

		NotificationCenter.DefaultCenter().AddObserver(this, "game_people_common_page_role_hide");
		NotificationCenter.DefaultCenter().AddObserver(this, "game_people_common_page_role_show");


		OrginPosX = this.transform.position.x;
	}

	public virtual void game_people_common_page_hide()
	{
		// The shift is relative: two hides in a row leave the page 200 units off, yet a single
		// show still restores it fully.
		float __temp1 = this.transform.position.x - 100;
		Vector3 __temp2 = this.transform.position;

		this.transform.position = __temp2 = new Vector3( __temp1, __temp2.y, __temp2.z );

	}

	public virtual void game_people_common_page_show()
	{

		float __temp3 = OrginPosX;
		Vector3 __temp4 = this.transform.position;

		this.transform.position = __temp4 = new Vector3( __temp3, __temp4.y, __temp4.z );

	}

	void game_people_common_page_role_show()
	{
		role_js.set_show_position( new Vector3( - 1.147978f, - 0.528486f, 5 ) );
	}

	void game_people_common_page_role_hide()
	{
		role_js.set_show_position( new Vector3( - 10000, - 10000, - 10000 ) );
	}
}
