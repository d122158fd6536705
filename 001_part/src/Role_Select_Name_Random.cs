using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The role scene's dice button: puts a random name for the hero in front (set_sex: 0 the girl,
/// 1 and 2 the boys) into the name box, when the scene opens, when pressed, and when the heroes
/// turn (Role_Select_Init sends get_random_name).
/// </summary>
[Serializable]
public class Role_Select_Name_Random : MonoBehaviour
{
	/// <summary>
	/// The name box (Common_Input_KeyBoard).
	/// </summary>
	public GameObject NameInput;

	private int HeroSex = 1;

	private static readonly string[] FamilyNames = new string[] { "李" , "王" , "张" , "刘" , "陈" , "杨" , "赵" , "黄" , "周" , "吴" , "林" , "孙" };

	private static readonly string[] BoyNames = new string[] { "云飞" , "浩然" , "子轩" , "天宇" , "俊杰" , "明远" , "思成" , "志强" , "一鸣" , "博文" };

	private static readonly string[] GirlNames = new string[] { "雪儿" , "婉清" , "诗涵" , "梦瑶" , "紫萱" , "若兰" , "静怡" , "晓月" , "语嫣" , "欣妍" };

	/// <summary>
	/// Waits a frame so the name box is set up before it is filled.
	/// </summary>
	public virtual IEnumerator Start() {
		yield return null;
		get_random_name();
	}

	public virtual void set_sex( int _sex ) {
		HeroSex = _sex;
	}

	public virtual void on_release() {
		get_random_name();
	}

	public virtual void get_random_name() {
		string[] names = HeroSex == 0 ? GirlNames : BoyNames;
		string name = FamilyNames[UnityEngine.Random.Range( 0 , FamilyNames.Length )] + names[UnityEngine.Random.Range( 0 , names.Length )];
		((Common_Input_KeyBoard)NameInput.GetComponent( "Common_Input_KeyBoard" )).set_string_keyboard( name );
	}
}
