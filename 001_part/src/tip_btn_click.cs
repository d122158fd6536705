/*
 * Makes tip buttons act as one selection group. Releasing a button posts its TipType, and every
 * instance hears it. Only the matching instance shows its BtnClicked highlight and hides its own
 * renderer; the rest revert.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class Tip_Btn_Click : MonoBehaviour
{
	public String TipType;
	public GameObject BtnClicked;
	public GameObject BtnText;
	TextMesh BtnTextMesh;

	public bool BtnIsClicked;

	public bool OnReleaseJudge;
	Common_Param_function Common_param_function;

	public Tip_Btn_Click()
	{
		TipType = string.Empty;
		OnReleaseJudge = true;
	}

	public virtual void Awake()
	{
		BtnTextMesh = (TextMesh)BtnText.GetComponent("TextMesh");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_tip_type_btn_clicked");

		Common_param_function = Common_Param_function.Instance();
	}

	public virtual void on_release()
	{
		// With OnReleaseJudge false, a release posts nothing and no button in the group changes.
		if ( OnReleaseJudge == true )
			NotificationCenter.DefaultCenter().PostNotification( this, "on_tip_type_btn_clicked", TipType );
	}

	public virtual void on_tip_type_btn_clicked( Notification e )
	{
		string tip_type = (string) e.data;
		if ( tip_type == TipType )
		{
			// The text material is set to White in both branches.
			BtnTextMesh.renderer.material = Common_param_function.get_text_color( "White" );
			BtnClicked.renderer.enabled = true;
			this.gameObject.renderer.enabled = false;
			BtnIsClicked = true;
		}
		else
		{
			BtnTextMesh.renderer.material = Common_param_function.get_text_color( "White" );
			BtnClicked.renderer.enabled = false;
			this.gameObject.renderer.enabled = true;
			BtnIsClicked = false;
		}
	}
}
