/*
 * Runs a role-selection carousel where three models in roleObj rotate one slot per call of
 * slip_set_clicked_id, and the model that ends in slot 0 becomes the chosen role. Awake attaches
 * Animation components and the spin clip, and Start finds the name-random and create-role
 * components that receive the new HeroSex. While a rotation's clips play, isPlayed blocks new
 * rotations and Ceji is hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Role_Select_Init : MonoBehaviour {

	public GameObject maleObj;
	
	public GameObject femaleObj;

	public GameObject childObj;

	public GameObject[] roleObj;

	// 3D模型动画
	public AnimationClip Role_1_0;
	public AnimationClip Role_0_1;
	public AnimationClip Role_0_2;
	public AnimationClip Role_1_2;
	public AnimationClip Role_2_0;
	public AnimationClip Role_2_1;

	// 滚动图标动画
	public AnimationClip RotationClip;

	public GameObject Ceji;

	private bool isManFront;
	/// <summary>
	/// True while rotation clips are playing; slip_set_clicked_id does nothing until it clears.
	/// </summary>
	private bool isPlayed;
	/// <summary>
	/// Role id of the slot-0 model as returned by getNameId: 1, 0 or 2.
	/// </summary>
	public int HeroSex = 1;

	public GameObject NameRandomBtn;
	public GameObject CreateRoleEnterGameBtn;

	private Create_Role_Btn_Clicked CreateRole;
	private Role_Select_Name_Random  role_random_name;

	// Use this for initialization
	public virtual void Awake ()
	{

		isManFront = true;
		isPlayed = false;

		role_init ();

	}

	public virtual void Start() {
		CreateRole=(Create_Role_Btn_Clicked)CreateRoleEnterGameBtn.GetComponent("Create_Role_Btn_Clicked");
		role_random_name = (Role_Select_Name_Random)NameRandomBtn.GetComponent("Role_Select_Name_Random");

	}

	/// <summary>
	/// maleObj alone plays automatically and is started on the spin clip.
	/// </summary>
	public virtual void  role_init ()
	{
		// 为武将添加动画
		maleObj.gameObject.AddComponent("Animation");
		femaleObj.gameObject.AddComponent("Animation");
		childObj.gameObject.AddComponent("Animation");

		// 3D模型动画添加到模型上
		maleObj.animation.AddClip(RotationClip, "RotationClip");
		femaleObj.animation.AddClip(RotationClip, "RotationClip");
		childObj.animation.AddClip(RotationClip, "RotationClip");

		// 自动播放动画
		maleObj.animation.playAutomatically = true;
		femaleObj.animation.playAutomatically = false;
		childObj.animation.playAutomatically = false;
		
		// 播放指定动画
		maleObj.animation.Play("RotationClip");
	}
	
	/// <summary>
	/// Runs as a coroutine. With _d true, slots move 0→1, 1→2 and 2→0; with false, they move 0→2,
	/// 1→0 and 2→1. It then waits for the slot-2 clip's length before reordering roleObj.
	/// </summary>
	public virtual IEnumerator  slip_set_clicked_id ( bool _d  ) {

			// isPlayed 动画正在播放
			if ( !isPlayed ) {
				if ( _d ) {
					for (int i = 0; i < 3; i ++ ) {
						switch (i) {
						case 0: {
							roleObj[i].animation.AddClip(Role_0_1, "Role_0_1");
							roleObj[i].animation.Play("Role_0_1");
							break;
						}
						case 1: {
							roleObj[i].animation.AddClip(Role_1_2, "Role_1_2");
							roleObj[i].animation.Play("Role_1_2");
							break;
						}
						case 2: {
							roleObj[i].animation.AddClip(Role_2_0, "Role_2_0");
							roleObj[i].animation.Play("Role_2_0");
							break;
						}
						}
					}

					isPlayed = true;
					Ceji.SetActive(false);
					yield return new WaitForSeconds(Role_2_0.length);
					isPlayed = false;
					Ceji.SetActive(true);

				} else {

				for (int i = 0; i < 3; i ++ ) {
						switch (i) {
						case 0: {
							roleObj[i].animation.AddClip(Role_0_2, "Role_0_2");
							roleObj[i].animation.Play("Role_0_2");
							break;
						}
						case 1: {
							roleObj[i].animation.AddClip(Role_1_0, "Role_1_0");
							roleObj[i].animation.Play("Role_1_0");
							break;
						}
						case 2: {
							roleObj[i].animation.AddClip(Role_2_1, "Role_2_1");
							roleObj[i].animation.Play("Role_2_1");
							break;
						}
						}
					}
						
					isPlayed = true;
					Ceji.SetActive(false);
					yield return new WaitForSeconds(Role_2_1.length);
					isPlayed = false;
					Ceji.SetActive(true);
				}

				// The reorder comes after the wait, so while the clips play, the roleObj indexes
				// still name the slots before the move.
				change_role_arr( _d );
				roleObj[0].animation.Play("RotationClip");

				// HeroSex is recomputed from the new front model and passed to both components
				// before get_random_name is sent.
				HeroSex = getNameId(roleObj[0]);

				role_random_name.set_sex(HeroSex);
				
				CreateRole.set_sex(HeroSex);

				NameRandomBtn.SendMessage("get_random_name");

			}
		

	}
	
	/// <summary>
	/// With b true, [A,B,C] becomes [C,A,B]; with false, [A,B,C] becomes [B,C,A].
	/// </summary>
	public virtual void  change_role_arr ( bool b  )
	{
		GameObject obj  = null;
		if ( !b )
		{
			obj = roleObj[0];
			for ( int i = 1 ; i < 3; i ++ ){
				roleObj[i-1] = roleObj[i];
			}
			roleObj[2] = obj ;
		} else
		{
			obj = roleObj[2];
			for ( int j = 2 ; j > 0; j --  )
			{
				roleObj[j] = roleObj[j-1];
			}
			roleObj[0] = obj;
		}

	}

	/// <summary>
	/// Maps the three known model names to a role id; any other name yields 0, the same as
	/// hz-namei.
	/// </summary>
	public virtual int  getNameId ( GameObject obj    )
	{
		int HeroSex = default(int);
		var name = obj.name;
		if ( name == "hz-xiangjishi" )
		{
			HeroSex = 1;
		}else if ( name == "hz-namei" )
		{
			HeroSex = 0;
		}else if ( name == "hz-zuolong" )
		{
			HeroSex = 2;
		}
		return HeroSex;
	}
}
