// The scenes the code loads, as the host creates them: only the objects and components that the
// scenes' scripts look up, with the fields their inspectors would hold (engine scenes themselves are
// not written). Game classes are named by string, so a class not in the build yet is skipped.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The layer the touch dispatcher casts on for 2D buttons.</summary>
	const int Gui2D = 8;

	static readonly List<GameObject> roots = new List<GameObject>();

	public static void Build(int level)
	{
		if (level == 0)
			Logo();
		else if (level == Game_Scence_Info.LoadingScenceNum)
			Login();
		else if (level == Game_Scence_Info.CreateRoleOpenScenceNum)
			CreateRole();
		else if (level == Game_Scence_Info.MainScenceNum)
		{
			MainScene();
			Common();
		}
		// The objects wake once the whole scene stands with its fields set, as a loaded scene does.
		foreach (GameObject root in roots)
			root.SetActive(true);
		roots.Clear();
	}

	/// <summary>The logo, and what lives from the first scene on: the tip display, the scene loader and the volume.</summary>
	static void Logo()
	{
		Add("Logo", null, "Down_Joy_Logo");
		GameObject system = Add("System", null, "System_Tip_Show", "Scence_Loader", "Audio_Volume");
		GameObject tip = Add("System_Tip_Text", system.transform, "ColorTextMain");
		Set(tip, "ColorTextMain", "TextChangeDynamic", true);
		GameObject page = Add("Reconnect_Page", system.transform);
		GameObject title = Text("Reconnect_Title", page.transform, "");
		GameObject btn = Button("Reconnect_Btn", page.transform, "GuiButtonWithEvent");
		Set(btn, "GuiButtonWithEvent", "MyClickLayer", 99);
		GameObject btnText = Text("Reconnect_Btn_Text", btn.transform, "");
		Set(system, "System_Tip_Show", "TipText", tip);
		Set(system, "System_Tip_Show", "ReconnectPage", page);
		Set(system, "System_Tip_Show", "ReconnectTitle", title);
		Set(system, "System_Tip_Show", "ReconnectBtnText", btnText);
		Set(system, "System_Tip_Show", "ReconnectBtn", btn);
	}

	/// <summary>Login and server choice.</summary>
	static void Login()
	{
		AddCamera();
		GameObject gui = Add("GUI", null, "Server_Select_On_Game_Start");
		Set(gui, "Server_Select_On_Game_Start", "ServerListPagePre", Resources.Load("Server_List_Page"));
		GameObject sign = Add("Sign_In", gui.transform);
		Box("sign_in_box1", sign.transform, false);
		Box("sign_in_box2", sign.transform, true);
		GameObject login = Button("Login_Btn", sign.transform, "Login_sign_Btn_Down_RT");
		Set(login, "Login_sign_Btn_Down_RT", "sign_trans", sign.transform);
		GameObject loginText = Text("Login_Btn_Text", login.transform, "登录游戏");
		GameObject success = Add("Sign_In_Success", gui.transform, "Server_Select_Sign_In_Success");
		Set(success, "Server_Select_Sign_In_Success", "NowUserAccount", Text("Now_User_Account", success.transform, "点击登录"));
		Set(success, "Server_Select_Sign_In_Success", "NowUserServer", Text("Now_User_Server", success.transform, "点击选服"));
		Set(Add("Login", null, "Login_Accept"), "Login_Accept", "sign_trans", sign.transform);
		Set(Add("SignInOut", null, "SignInOut_State_Machine"), "SignInOut_State_Machine", "LoginBtnText", loginText);
		Loading();
	}

	/// <summary>Role creation: the three heroes turned by a drag, the name box, its dice and the enter button.</summary>
	static void CreateRole()
	{
		AddCamera();
		GameObject select = Add("Role_Select", null, "Role_Select_Init");
		GameObject male = Add("hz-xiangjishi", select.transform);
		GameObject female = Add("hz-namei", select.transform);
		GameObject child = Add("hz-zuolong", select.transform);
		Set(select, "Role_Select_Init", "maleObj", male);
		Set(select, "Role_Select_Init", "femaleObj", female);
		Set(select, "Role_Select_Init", "childObj", child);
		Set(select, "Role_Select_Init", "roleObj", new GameObject[] { male, female, child });
		foreach (string clip in new[] { "Role_1_0", "Role_0_1", "Role_0_2", "Role_1_2", "Role_2_0", "Role_2_1" })
			Set(select, "Role_Select_Init", clip, new AnimationClip { name = clip, length = 0.5f });
		Set(select, "Role_Select_Init", "RotationClip", new AnimationClip { name = "RotationClip", length = 2f });
		Set(select, "Role_Select_Init", "Ceji", Add("Ceji", select.transform));
		GameObject name = Box("Name_Input", select.transform, false);
		GameObject dice = Button("Name_Random_Btn", select.transform, "Role_Select_Name_Random");
		Set(dice, "Role_Select_Name_Random", "NameInput", name);
		GameObject enter = Button("Create_Role_Btn", select.transform, "Create_Role_Btn_Clicked");
		Set(enter, "Create_Role_Btn_Clicked", "NameInput", name);
		Set(select, "Role_Select_Init", "NameRandomBtn", dice);
		Set(select, "Role_Select_Init", "CreateRoleEnterGameBtn", enter);
		GameObject slip = Button("Hero_Slip", null, "People_Property_On_Hero_Slip");
		Set(slip, "People_Property_On_Hero_Slip", "Role_Obj", select);
		Set(slip, "People_Property_On_Hero_Slip", "MyClickLayer", 0);
		Set(slip, "People_Property_On_Hero_Slip", "GUI2D", Gui2D);
		Loading();
	}

	/// <summary>The main scene's object tagged Common (text materials, the SDK's end of the main scene).</summary>
	static void Common()
	{
		GameObject common = Add("Common", null, "Common_Param_function");
		common.tag = "Common";
		Set(common, "Common_Param_function", "Color_Material_Base", new Material((Shader)null));
		Set(common, "Common_Param_function", "TextShader", new Shader[] { new Shader(), new Shader() });
	}

	/// <summary>The loading overlay (loading.cs): its page, its shield and the back it uncovers.</summary>
	static void Loading()
	{
		GameObject loading = Add("Loading", null, "loading");
		Add("Loading_Page", loading.transform);
		Add("Loading_Shield", loading.transform);
		Set(loading, "loading", "loading_back", Add("Loading_Back", loading.transform).transform);
	}

	static void AddCamera()
	{
		Add("Main Camera", null, "Camera").tag = "MainCamera";
	}

	/// <summary>An input box (Common_Input_KeyBoard) showing its text on a child.</summary>
	static GameObject Box(string name, Transform parent, bool secure)
	{
		GameObject box = Button(name, parent, "Common_Input_KeyBoard");
		Set(box, "Common_Input_KeyBoard", "InputShowText", Text("Text", box.transform, ""));
		Set(box, "Common_Input_KeyBoard", "Issecure", secure);
		return box;
	}

	/// <summary>Something the player presses: a collider on the 2D layer.</summary>
	static GameObject Button(string name, Transform parent, params string[] components)
	{
		GameObject go = Add(name, parent, components);
		go.AddComponent(typeof(BoxCollider));
		go.layer = Gui2D;
		return go;
	}

	static GameObject Text(string name, Transform parent, string text)
	{
		GameObject go = Add(name, parent);
		((TextMesh)go.AddComponent(typeof(TextMesh))).text = text;
		return go;
	}

	/// <summary>An object under parent with the components named; a root starts inactive until the scene stands.</summary>
	static GameObject Add(string name, Transform parent, params string[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		else
		{
			go.SetActive(false);
			roots.Add(go);
		}
		foreach (string component in components)
			go.AddComponent(component);
		return go;
	}

	/// <summary>Sets a field of a component found by class name, as the inspector would.</summary>
	static void Set(GameObject go, string component, string field, object value)
	{
		Component c = go.GetComponent(component);
		if (c == null)
			return;
		FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		f.SetValue(c, value);
	}
}
