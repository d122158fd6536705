/*
 * Fills the level selection window when an Init event arrives. It sets the title text, then fills
 * up to three hero slots, each with a head sprite, a name coloured by quality, a locked or
 * challenge button, and a passed mark. All slots are hidden first, and only those with data are
 * shown again. flagIcon is shown when every listed hero has been passed.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class GameLevelsSelect_Init : MonoBehaviour
{
    
    /// <summary>
    /// Its renderer is enabled only when all heroes in the latest Init are passed.
    /// </summary>
    public Transform flagIcon = null;
    
    private Common_Param_function CommonJS = null;
    
    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameLevelsSelect_Init");
        CommonJS = Common_Param_function.Instance();
    }
    
    public virtual void on_HxGameLevelsSelect_Init(Notification e)
    {
        if (!(RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init")))
        {
            return;
        }
        object paramValue = Reflect.field(e.data, "EventParam");
        // EventParam is coerced to a DynamicObject that must hold Title and a HeroInfo array.
        DynamicObject param = (DynamicObject)(paramValue is DynamicObject ? (DynamicObject) paramValue : (DynamicObject)RuntimeServices.Coerce(paramValue, typeof(DynamicObject)));
        object title = Reflect.field(param, "Title");
        object heroInfo = Reflect.field(param, "HeroInfo");
        TextMesh titleText = ((TextMesh) ((Component) ((Component) ((Component) this).gameObject.transform.Find("GameLevelsSelect/GameLevelsSelectItem_Title_name")).GetComponent(typeof(TextMesh))));
        TextMesh titleLabel = titleText;
        object titleString = title;
        if (!(title is string))
        {
            titleString = (string) RuntimeServices.Coerce(titleString, typeof(string));
        }
        // Title is coerced to a string when it is not one already.
        titleLabel.text = (string) titleString;
        object heroArray = heroInfo;
        if (!(heroInfo is Array))
        {
            heroArray = (Array) RuntimeServices.Coerce(heroArray, typeof(Array));
        }
        int heroCount = HxArray.getLength((Array) heroArray);
        int passedCount = 0;
        // Hiding all three slots before filling means slots beyond the hero count stay hidden. For
        // example, two heroes leave GameLevelsSelectItem_2 off.
        SetItemActive();
        for (int heroIndex = 0; heroIndex < heroCount; heroIndex++)
        {
            object heroList = heroInfo;
            if (!(heroInfo is Array))
            {
                heroList = (Array) RuntimeServices.Coerce(heroList, typeof(Array));
            }
            object hero = HxArray.getChildByIndex((Array) heroList, heroIndex);
            // Slot names end in the hero index, so hero 0 fills GameLevelsSelectItem_0.
            Transform item = ((Component) this).gameObject.transform.Find(RuntimeServices.op_Addition("GameLevelsSelect/GameLevelsSelectItem_", heroIndex));
            ((Component) item).gameObject.SetActive(true);
            Transform heroHead = item.Find("GameLevelsSelectItem_HeroHead");
            The_2D_Tile_Sprite_MeshUV headSprite = (The_2D_Tile_Sprite_MeshUV) heroHead.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
            // The X and Y of HeadPoint choose the sprite cell, which set_mesh_uv applies.
            headSprite.SpriteX = (float) RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(hero, "HeadPoint"), "X"));
            headSprite.SpriteY = (float) RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(hero, "HeadPoint"), "Y"));
            headSprite.set_mesh_uv();
            // Quality is mapped by get_text_color to the name's material, which is set before the
            // nickname text.
            object quality = Reflect.field(hero, "Quality");
            Transform heroName = item.Find("GameLevelsSelectItem_name");
            ((Renderer) ((Component) ((MeshRenderer) ((Component) heroName).GetComponent(typeof(MeshRenderer)))).renderer).material = CommonJS.get_text_color(quality is string ? (string) quality : (string) RuntimeServices.Coerce(quality, typeof(string)));
            Transform headShield = item.Find("GameLevelsSelectItem_HeadBackShield");
            Transform headShieldLock = item.Find("GameLevelsSelectItem_HeadBackShieldLock");
            The_2D_Tile_Sprite_MeshUV workBtnSprite = (The_2D_Tile_Sprite_MeshUV) item.Find("GameLevelsSelectItem_work_btn").GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
            TextMesh workBtnText = ((TextMesh) ((Component) item.Find("GameLevelsSelectItem_work_btn/GameLevelsSelectItem_work_Btn_text")).GetComponent(typeof(TextMesh)));
            TextMesh workBtnTextBg = ((TextMesh) ((Component) item.Find("GameLevelsSelectItem_work_btn/GameLevelsSelectItem_work_Btn_text_Bg")).GetComponent(typeof(TextMesh)));
            // A locked hero gets the locked sprite and the label 未解锁 (not unlocked), and the
            // shield and lock are shown over the head. An unlocked hero gets the other sprite and
            // the label 挑  战 (challenge), and both are hidden. The same text goes to the label and
            // to its background copy.
            if (!(RuntimeServices.ToBool(Reflect.field(hero, "Unlock"))))
            {
                workBtnSprite.SpriteX = System.Convert.ToSingle(838);
                workBtnSprite.SpriteY = System.Convert.ToSingle(283);
                workBtnText.text = "未解锁";
                workBtnTextBg.text = "未解锁";
                ((Component) headShield).renderer.enabled = true;
                ((Component) headShieldLock).renderer.enabled = true;
            }
            else
            {
                workBtnSprite.SpriteX = System.Convert.ToSingle(838);
                workBtnSprite.SpriteY = System.Convert.ToSingle(214);
                workBtnText.text = "挑  战";
                workBtnTextBg.text = "挑  战";
                ((Component) headShield).renderer.enabled = false;
                ((Component) headShieldLock).renderer.enabled = false;
            }
            // Applies whichever SpriteX and SpriteY the branch above set.
            workBtnSprite.set_mesh_uv();
            TextMesh nameText = ((TextMesh) ((Component) item.Find("GameLevelsSelectItem_name")).GetComponent(typeof(TextMesh)));
            TextMesh nameLabel = nameText;
            object nickName = Reflect.field(hero, "NickName");
            if (!(nickName is string))
            {
                nickName = (string) RuntimeServices.Coerce(nickName, typeof(string));
            }
            // NickName is coerced to a string when needed before it becomes the slot's name text.
            nameLabel.text = (string) nickName;
            Transform passIcon = item.Find("GameLevelsSelectItem_Ac_icon");
            // PassStatus shows the passed icon and counts toward the flag.
            if (RuntimeServices.ToBool(Reflect.field(hero, "PassStatus")))
            {
                ((Component) passIcon).renderer.enabled = true;
                passedCount++;
            }
            else
            {
                ((Component) passIcon).renderer.enabled = false;
            }
        }
        // For example, three heroes with two passed hide the flag, and three passed show it. An
        // empty HeroInfo makes both counts 0, so the flag shows.
        if (passedCount == heroCount)
        {
            ((Component) flagIcon).renderer.enabled = true;
        }
        else
        {
            ((Component) flagIcon).renderer.enabled = false;
        }
    }
    
    /// <summary>
    /// Deactivates slots 0 to 2 and is called before each refill.
    /// </summary>
    public virtual void SetItemActive()
    {
        for (int itemIndex = 0; itemIndex < 3; itemIndex++)
        {
            Transform item = ((Component) this).gameObject.transform.Find(RuntimeServices.op_Addition("GameLevelsSelect/GameLevelsSelectItem_", System.Convert.ToInt32(itemIndex)));
            ((Component) item).gameObject.SetActive(false);
        }
    }
    
    public virtual void Main()
    {
    }
    
    public GameLevelsSelect_Init()
    {
    }
}
