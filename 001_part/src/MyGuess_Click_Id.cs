/*
 * Routes a button release to a CrossServerWar_Data request chosen by BtnName, passing id for
 * report and receive and info_id for checkInfo.
 */
using UnityEngine;

[System.Serializable]
public class MyGuess_Click_Id : MonoBehaviour
{
    public int id;
    public string info_id;
    public string BtnName;
	private CrossServerWar_Data CrossWar_js;
	
	public virtual void on_release()
	{
		// Looked up on every release, so the data object must exist whenever the button is
		// pressed.
		CrossWar_js = (CrossServerWar_Data)GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));
		
		switch(BtnName)
		{
		case "report":
			CrossWar_js.RequestWarInfo(id);
			break;
		case "receive":
			//领取竞猜奖励
			CrossWar_js.GetGusetPrize(id);
			break;
		case "checkInfo":
			//显示对应英雄信息
			CrossWar_js.RequestPlayerInfo(info_id);
			break;
		// Any other BtnName makes the release do nothing.
		default:
			break;
		}
	}
	
	public virtual void Main()
	{
	}
} // end of MyGuess_Click_Id
