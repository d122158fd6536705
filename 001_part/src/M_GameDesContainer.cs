/*
 * Fills a description popup for tools, equipment, tattoos, gems or heroes from the dynamic data
 * objects it is given, and closes it on clicks. SetDesData picks a panel by the data's Type, and
 * SetHeroData fills the hero panel. For a gem, setGemBtn shows a button and keeps the identity in
 * gemParam. on_release later sends that identity out as a main_on_event notification. Every close
 * request is posted asynchronously as M_GameDesContainer_Colse, and both long-tip paths post a
 * mask_screen_set_all_shield_open notification.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_GameDesContainer : MonoBehaviour {

	public	V_GameDesContainer	Viewer;

	public	NotificationCenter	Msger;

	private	DynamicObject		gemParam;

	/// <summary>
	/// Handlers are registered by method-name strings, so renaming on_release or the layer handler
	/// breaks the wiring without a compile error.
	/// </summary>
	public	virtual	void	Start()
	{
		Viewer.BgClick.AddObserver( this,"on_release");
		NotificationCenter.DefaultCenter().AddObserver( this,"TwelveAnimals_layer_change_for_infocheck");
	}

	void TwelveAnimals_layer_change_for_infocheck(Notification e)
	{
		// The notification carries the target layer as a boxed integer, and only the LongTips
		// subtree is moved to it.
		Role_Operation.change_layer(RuntimeServices.UnboxInt32(e.data),Viewer.LongTips.transform);
	}

	public		virtual		void		on_release(Notification e)
	{
		if( e.data == Viewer.BgClick.transform.gameObject)
		{
			StartCoroutine( NotificationCenter.DefaultCenter().AsynPostNotification(this, "M_GameDesContainer_Colse", null));
		}
		else if(e.data == Viewer.HashMap["GemBtn"].GameObj)
		{
			DynamicObject go = new DynamicObject();
			Reflect.setField(go, "EventType", "click");
			Reflect.setField(go, "EventNode", "DesInstruct");
			Reflect.setField(go, "EventFrom", "UIDesInstruct");
			Reflect.setField(go, "EventThingsName", Reflect.field(gemParam, "EventName"));
			Reflect.setField(go, "EventParam", gemParam);
			
			// The event is posted synchronously, so listeners receive it before the close below is
			// queued.
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event", go);
			StartCoroutine( NotificationCenter.DefaultCenter().AsynPostNotification(this, "M_GameDesContainer_Colse", null));
		}
	}

	public	virtual	void	SetDesData( DynamicObject _data)
	{
	 	// Types other than the four cases leave every panel unchanged.
	 	string rType = (string)Reflect.field(_data, "Type");
		DynamicObject tTips = (DynamicObject)Reflect.field(_data, "Tips");
	   	switch (rType) 
		{
	 		case "Tool" :
	 		{
			 	setLongItemTips(tTips);
			 	break;	 		
	 		}
		
			case "Equip" :
			{
				setLongItemTips(tTips);
			 	break;
			}
		
		 	case "Tattoo":
		 	{
			 	Viewer.ShortTips.SetActive(true);
			 	Viewer.HashMap["Tattoo"].GameObj.SetActive(true);
			 	setShortMap((DynamicObject)Reflect.field(tTips, "Map"), (string)Reflect.field(tTips, "Desc"));
			 	Viewer.HashMap["Tattoo"].text.text = Reflect.field(tTips, "Lv").ToString();
			 	break;	
		 	}
		
		 	case "Gem":
		 	{
			 	Viewer.ShortTips.SetActive(true);
			 	Viewer.HashMap["Gem"].GameObj.SetActive(true);
			 	setShortMap((DynamicObject)Reflect.field(tTips, "Map"), (string)Reflect.field(tTips, "Desc"));
			 	Viewer.HashMap["Gem"].text.text = Reflect.field(tTips, "Value").ToString();
			 	setLevel(Viewer.ShortGemLevel, RuntimeServices.UnboxInt32(Reflect.field(tTips, "Level")));
			 	// Wear is tested first, so if both flags are set, the button fires Wear.
			 	if(RuntimeServices.ToBool(Reflect.field(_data, "Wear")))
			 	{
				 	setGemBtn( (DynamicObject)Reflect.field(_data, "Identity"), "Wear");
			 	}
			 	else if(RuntimeServices.ToBool(Reflect.field(_data, "UnWear")))
			 	{
				 	setGemBtn( (DynamicObject)Reflect.field(_data, "Identity"), "UnWear");
				 	// Only the UnWear path relabels the button; the Wear path keeps its existing
				 	// label.
				 	Viewer.HashMap["GemBtn"].text.text = ColorFont.getColorText("#c24900", "脱掉");
			 	}
			 	break;
			}
		}
	}

	void setGemBtn(DynamicObject _identity, string _eventName)
	{
		Viewer.HashMap["GemBtn"].GameObj.SetActive(true);
		Viewer.HashMap["GemBtn"].Button.AddObserver( this,"on_release");
		gemParam = _identity;
		// This writes into the caller's identity object itself rather than into a copy.
		Reflect.setField(gemParam, "EventName", _eventName);
	}

	void setLevel(The_2D_Tile_Sprite_MeshUV _muv, int t)
	{
	 	// Values outside 2 to 10, including 1, leave the sprite as it was.
	 	if(t > 1 && t <= 10)
	 	{
		 	int[] ty = {279, 302, 325, 346, 368};
		 	if( t > 5)
		 	{
			 	_muv.SpriteX = 477;
		 	}else{
			 	_muv.SpriteX = 441;
		 	}
		 	// For example, t=3 gives X 441 and Y ty[2]=325, while t=7 gives X 477 and Y
		 	// ty[7%6]=ty[1]=302.
		 	if( t < 6)
		 	{
	 	 		_muv.SpriteY = ty[t % 6 - 1];
		 	}else{
			 	_muv.SpriteY = ty[t % 6];
		 	}
		 	_muv.set_mesh_uv();
		}
	}

	private	void	setLongItemTips(DynamicObject _tips)
	{
		Viewer.LongTips.SetActive(true);
	 	Viewer.LongItem.SetActive(true);
		Viewer.LongColorText.change_text((string)Reflect.field(_tips, "Desc"));

		// Sp takes precedence: DrugLevel is ignored when Sp is truthy.
		if(RuntimeServices.ToBool(Reflect.field(_tips, "Sp")))
		{
			Viewer.LongItemLevel.SpriteX = 441;
			Viewer.LongItemLevel.SpriteY = 258;
			Viewer.LongItemLevel.set_mesh_uv();
		}
		else if(RuntimeServices.ToBool(Reflect.field(_tips, "DrugLevel")))
		{
			setLevel(Viewer.LongItemLevel, RuntimeServices.UnboxInt32(Reflect.field(_tips, "DrugLevel")));
		}

		Viewer.LongItemMap.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_tips, "Map"), "X"));
		Viewer.LongItemMap.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_tips, "Map"), "Y"));
		Viewer.LongItemMap.set_mesh_uv();

		// A missing or zero Amount leaves the previous text in place.
		if(RuntimeServices.ToBool(Reflect.field(_tips, "Amount")))
		{
			Viewer.LongItemAmountText.text = string.Empty + Reflect.field(_tips, "Amount");
		}

		// rRel stays 0 when ReinForceLevel is missing or zero, which hides the strength label
		// below.
		int rRel = 0;	// ReinForceLevel
		
		if(RuntimeServices.ToBool(Reflect.field(_tips, "ReinForceLevel")))
		{
			rRel = RuntimeServices.UnboxInt32(Reflect.field(_tips, "ReinForceLevel"));
			// This plain number is replaced with coloured text just below whenever the level is
			// positive.
			Viewer.HashMap["ItemStrength"].text.text = Reflect.field(_tips, "ReinForceLevel").ToString();
		}
		
		if(rRel > 0)
		{
			if(RuntimeServices.ToBool(Reflect.field(_tips, "IsDeify")))
			{
				Viewer.HashMap["ItemStrength"].text.text = ColorFont.getColorTextByQuality("Red", "+"+rRel);
			}
			else
			{
				Viewer.HashMap["ItemStrength"].text.text = ColorFont.getColorTextByQuality("Yellow", "+"+rRel);
			}
		}
		else
		{
			Viewer.HashMap["ItemStrength"].GameObj.SetActive(false);
		}
		
		NotificationCenter.DefaultCenter().PostNotification( this, "mask_screen_set_all_shield_open", "Des_instruct_equip_show_area" );
		
	}

	private	void	setShortMap(DynamicObject _map, string _text)
	{
		Viewer.ShortMap.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(_map, "X"));
		Viewer.ShortMap.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(_map, "Y"));
		Viewer.ShortMap.set_mesh_uv();
		Viewer.ShortColorText.change_text(_text);
	}

		//------------------------------------------------------------------------------hero
	public	virtual	void	SetHeroData( DynamicObject _data)
	{
		Viewer.LongTips.SetActive(true);
	 	Viewer.LongHero.SetActive(true);
	 	Viewer.LongHeroMap.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "HeadPoint"), "X"));
	 	Viewer.LongHeroMap.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "HeadPoint"), "Y"));
		Viewer.LongHeroMap.set_mesh_uv();
	 	
		int rStatus = RuntimeServices.UnboxInt32(Reflect.field(_data, "HeroStatus"));
	 	
		// Only stars with an index below HeroStatus are changed. With HeroStatus 3, stars 0 to 2
		// get SpriteX 235 and the rest keep their current sprite.
		for (int i = 0; i < Viewer.LongHeroStars.Length; i++)
	 	{
			if( i < rStatus)
			{
				Viewer.LongHeroStars[i].SpriteX = 235;
				Viewer.LongHeroStars[i].set_mesh_uv();
			} 
	 	}
	 	
		int rLevel = RuntimeServices.UnboxInt32(Reflect.field(_data, "StrengthenLevel"));
	 	// A level of zero or less clears the text, so a previous "+n" never lingers.
	 	if(rLevel > 0)
		{
			Viewer.LongHeroStrength.text = "+" +rLevel;
		}
	 	else
		{
			Viewer.LongHeroStrength.text = string.Empty;
		}
	 	
		Viewer.LongColorText.change_text((string)Reflect.field(_data, "Info"));
		NotificationCenter.DefaultCenter().PostNotification( this, "mask_screen_set_all_shield_open", "Des_instruct_equip_show_area" );
	}
}
