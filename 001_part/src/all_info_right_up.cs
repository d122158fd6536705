/*
 * Shows the player's money, gold and exploit values. They are read once in Awake and replaced on
 * each all_info_right_up_refresh notification.
 */
using UnityEngine;

[System.Serializable]
public class All_Info_Right_Up : MonoBehaviour
{
	public TextMesh MoneyText;
	public TextMesh GoldText;
	public TextMesh ExploitText;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "all_info_right_up_refresh");
		MoneyText.text = global::Top_Info_Main_Role.get_player_money();
		GoldText.text = global::Top_Info_Main_Role.get_player_gold();
		ExploitText.text = global::Top_Info_Main_Role.get_player_exploit();
	}

	public virtual void all_info_right_up_refresh(Notification e)
	{
		string data_str = (string)e.data;

		// The data is "gold|money|exploit": "10|200|3" sets Gold to 10, Money to 200 and Exploit
		// to 3.
		string[] values_str = data_str.Split(new string[] { "|" }, System.StringSplitOptions.None);
		GoldText.text = values_str[0];
		MoneyText.text = values_str[1];
		ExploitText.text = values_str[2];
	}
}
