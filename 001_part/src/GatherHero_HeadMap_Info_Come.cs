/*
 * Fills a hero detail panel from a dynamic data record. Awake caches every child transform the
 * panel uses. gather_hero_on_detail_info_come then reads fields such as Coordinate, Quality,
 * HeroStatus, IsGather and StrengthenLv from the record and sets tile-sprite coordinates, text
 * meshes and materials from them. The same method posts the HeroIndex through NotificationCenter,
 * replaces the 3D hero model through destroyModel and CreateRole, and picks which of the buy,
 * gather and strengthen buttons are shown. Awake must run before any detail update, because the
 * update uses the cached transforms directly.
 */
using System;
using Boo.Lang.Runtime;
using Object = UnityEngine.Object;

[Serializable]
public class GatherHero_HeadMap_Info_Come : GatherHero_Hero_Info_Base
{
    /// <summary>
    /// Child transforms of the panel, looked up once in Awake and reused by every detail update;
    /// most carry a TextMesh, a renderer or a The_2D_Tile_Sprite_MeshUV that the update rewrites.
    /// </summary>
    private UnityEngine.Transform HeadMap;
    private UnityEngine.Transform HeadMap1;
    private UnityEngine.Transform HeroGrade;
    private UnityEngine.Transform HeroStar1;
    private UnityEngine.Transform HeroStar2;
    private UnityEngine.Transform HeroStar3;
    private UnityEngine.Transform HeroSkillBmp;
    /// <summary>
    /// Model instance made by CreateRole; it stays null until the first detail update and is
    /// destroyed and replaced on each later one.
    /// </summary>
    private UnityEngine.Transform roleObj;
    private UnityEngine.Transform HeroProfessionText;
    private UnityEngine.Transform HeroQualityText;
    private UnityEngine.Transform HeroNameText;
    private UnityEngine.Transform HeroTypeText;
    private UnityEngine.Transform HeroLifeText1;
    private UnityEngine.Transform HeroAttackText1;
    private UnityEngine.Transform HeroDefenseText1;
    private UnityEngine.Transform HeroSpeedText1;
    private UnityEngine.Transform HeroSkillText;
    private UnityEngine.Transform HeroGatherAddtionText;
    private UnityEngine.Transform HeroGatherAddtionBmp;
    private UnityEngine.Transform HeroStrengthenText;
    private UnityEngine.Transform HeroStrengthenTextNum;
    private UnityEngine.Transform HeroStrengthenAddtionText;
    private UnityEngine.Transform HeroDescriptionText;
    private UnityEngine.Transform HeroStrengthenLvText;
    private UnityEngine.Transform HeroBuyBtn;
    private UnityEngine.Transform HeroGatherBtn;
    private UnityEngine.Transform HeroStrengthenBtn;
    private UnityEngine.Transform HeroBuyBtnText;
    private UnityEngine.Transform HeroStrengthenBtnText;
    private UnityEngine.Transform HeroGatherBtnText;
    private UnityEngine.Transform HeroStatusText;
    private UnityEngine.Transform HeroStatusBmp;
    private UnityEngine.Transform HeroStatusTextBuy;
    private UnityEngine.Transform HeroStatusBmpBuy;
    /// <summary>
    /// Shared helper that supplies the RGB text materials for the button labels.
    /// </summary>
    private Common_Param_function CommonJs_;

    /// <summary>
    /// Calls the base Awake first, then resolves each cached transform by path. Transform.FindChild
    /// returns null for a missing child, so a renamed node in the panel hierarchy makes the chained
    /// FindChild call throw a NullReferenceException here, at startup rather than during an update.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        CommonJs_ = Common_Param_function.Instance();
        // Two head sprites exist, one under the container and one under the pages node; both are
        // later given the same Coordinate.
        HeadMap = transform.FindChild("GatherHero_Container").FindChild("GatherHero_HeroHead");
        HeadMap1 = transform.FindChild("GatherHero_Pages").FindChild("GatherHero_HeroHead");
        HeroGrade = transform.FindChild("GatherHero_Container").FindChild("GatherHero_Hero_Score");
        HeroStar1 = transform.FindChild("GatherHero_Container").FindChild("GatherHero_Star").FindChild("GatherHero_Star1");
        HeroStar2 = transform.FindChild("GatherHero_Container").FindChild("GatherHero_Star").FindChild("GatherHero_Star2");
        HeroStar3 = transform.FindChild("GatherHero_Container").FindChild("GatherHero_Star").FindChild("GatherHero_Star3");
        // A slash-separated path in FindChild walks several levels at once, so this resolves the
        // HeroInfo_Text node and then its child.
        HeroSkillBmp = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Skill_Bmp");
        HeroGatherAddtionBmp = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Addtion_icon");
        HeroProfessionText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Profession_Value");
        HeroQualityText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Quality_Value");
        HeroNameText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Name");
        HeroTypeText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Class_Bar_Text");
        HeroLifeText1 = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Hp_Value");
        HeroAttackText1 = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Attack_Value");
        HeroDefenseText1 = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Defence_Value");
        HeroSpeedText1 = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Speed_Value");
        HeroSkillText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Skill");
        HeroGatherAddtionText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Addtion_Value");
        HeroStrengthenText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Strengthen_Level_Value");
        HeroStrengthenAddtionText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Strengthen_Add_Value");
        HeroDescriptionText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Text").FindChild("GatherHero_HeroInfo_Description");
        HeroStrengthenTextNum = transform.FindChild("GatherHero_Container").FindChild("GatherHero_Strengthen_Text");
        // The three button nodes share child names, so the parent node (Btn_1, Btn_2 or Btn_3) is
        // what tells gather, strengthen and buy apart.
        HeroBuyBtn = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Btn_3").FindChild("GatherHero_Button_Title1");
        HeroBuyBtnText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Btn_3").FindChild("GatherHero_Pages_1_text");
        HeroStrengthenBtn = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Btn_2").FindChild("GatherHero_Button_Title1");
        HeroStrengthenBtnText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Btn_2").FindChild("GatherHero_Pages_1_text");
        HeroGatherBtn = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Btn_1").FindChild("GatherHero_Button_Title1");
        HeroGatherBtnText = transform.FindChild("GatherHero_Container/GatherHero_HeroInfo_Btn_1").FindChild("GatherHero_Pages_1_text");
        HeroStatusText = transform.FindChild("GatherHero_Container").FindChild("GatherHero_status");
        HeroStatusBmp = transform.FindChild("GatherHero_Container").FindChild("GatherHero_status_Text");
        HeroStatusTextBuy = transform.FindChild("GatherHero_Container").FindChild("GatherHero_status_Buy");
        HeroStatusBmpBuy = transform.FindChild("GatherHero_Container").FindChild("GatherHero_status_Text_Buy");
    }

    /// <summary>
    /// Rebuilds the whole panel for one hero record in a fixed order: notify, sprites, stars,
    /// model, texts, then buttons. Fields are read by name through Reflect.field and converted with
    /// the Boo RuntimeServices helpers, so the record must hold values those helpers can convert.
    /// </summary>
    public virtual void gather_hero_on_detail_info_come(haxe.lang.DynamicObject _data)
    {
        // Posts the clicked hero's HeroIndex before any visual change, so listeners get the index
        // even if a later step throws.
        NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_head_map_clicked", Reflect.field(_data, "HeroIndex"));
        The_2D_Tile_Sprite_MeshUV sprite = null;
        sprite = (The_2D_Tile_Sprite_MeshUV) this.HeadMap.GetComponent("The_2D_Tile_Sprite_MeshUV");
        // Coordinate.X and Coordinate.Y are unboxed to float and assigned before set_mesh_uv runs;
        // this method keeps that order for every tile sprite it touches.
        sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "Coordinate"), "X"));
        sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "Coordinate"), "Y"));
        sprite.set_mesh_uv();
        // The second head sprite reuses the same local variable and receives the identical
        // coordinate pair.
        sprite = (The_2D_Tile_Sprite_MeshUV) this.HeadMap1.GetComponent("The_2D_Tile_Sprite_MeshUV");
        sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "Coordinate"), "X"));
        sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "Coordinate"), "Y"));
        sprite.set_mesh_uv();
        UnityEngine.TextMesh qualityMesh = (this.HeroQualityText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh);
        // The Quality string is passed through the base class getQualityValue to produce the
        // displayed text.
        qualityMesh.text = this.getQualityValue((string) RuntimeServices.Coerce(Reflect.field(_data, "Quality"), typeof(string)));
        UnityEngine.Renderer qualityRenderer = this.HeroQualityText.renderer;
        {
            UnityEngine.Transform transform = this.HeroGrade.transform;
            bool reset = false;
            // Passes the HeroGrade transform, reset false and the raw Quality string to
            // get_Materials_Grade, and uses the material it returns to colour the quality text.
            qualityRenderer.material = this.get_Materials_Grade(transform, reset, (string) RuntimeServices.Coerce(Reflect.field(_data, "Quality"), typeof(string)));
        }
        The_2D_Tile_Sprite_MeshUV star1 = (The_2D_Tile_Sprite_MeshUV) this.HeroStar1.GetComponent("The_2D_Tile_Sprite_MeshUV");
        The_2D_Tile_Sprite_MeshUV star2 = (The_2D_Tile_Sprite_MeshUV) this.HeroStar2.GetComponent("The_2D_Tile_Sprite_MeshUV");
        The_2D_Tile_Sprite_MeshUV star3 = (The_2D_Tile_Sprite_MeshUV) this.HeroStar3.GetComponent("The_2D_Tile_Sprite_MeshUV");
        // All three stars are first put on X 297, Y 0, so a star the status does not reach keeps
        // that column even if an earlier hero changed it.
        star1.SpriteX = 297;
        star1.SpriteY = 0;
        star2.SpriteX = 297;
        star2.SpriteY = 0;
        star3.SpriteX = 297;
        star3.SpriteY = 0;
        // Boo's EqualityOperator compares the boxed HeroStatus with an int. For example, status 2
        // moves star1 and star2 to X 235 while star3 stays at 297. Any status outside 1 to 3,
        // including negatives, leaves all three at 297.
        if (RuntimeServices.EqualityOperator(Reflect.field(_data, "HeroStatus"), 1))
        {
            star1.SpriteX = 235;
        }
        else if (RuntimeServices.EqualityOperator(Reflect.field(_data, "HeroStatus"), 2))
        {
            star1.SpriteX = 235;
            star2.SpriteX = 235;
        }
        else if (RuntimeServices.EqualityOperator(Reflect.field(_data, "HeroStatus"), 3))
        {
            star1.SpriteX = 235;
            star2.SpriteX = 235;
            star3.SpriteX = 235;
        }
        // set_mesh_uv runs for all three stars once, after the branch has finished setting their
        // coordinates.
        star1.set_mesh_uv();
        star2.set_mesh_uv();
        star3.set_mesh_uv();
        sprite = (The_2D_Tile_Sprite_MeshUV) this.HeroSkillBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
        // The skill icon reads its position from SkillCoordinate, a separate record field from the
        // head's Coordinate.
        sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "SkillCoordinate"), "X"));
        sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_data, "SkillCoordinate"), "Y"));
        sprite.set_mesh_uv();
        // The previous hero's model is removed before a new one is made, so that only one instance
        // hangs under the info node. The first call skips this step because roleObj is still null.
        if (this.roleObj != null)
        {
            this.destroyModel();
        }
        // ModelName is converted with ToString and handed to CreateRole, which picks position and
        // scale from it.
        CreateRole(((object) Reflect.field(_data, "ModelName")).ToString());
        (this.HeroProfessionText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = ((object) Reflect.field(_data, "Occupation")).ToString();
        string formattedTxt = TinyUI.Instance().GetCarrerChar(((object) Reflect.field(_data, "Occupation")).ToString());
        ((UnityEngine.TextMesh) this.HeroNameText.GetComponent(typeof(UnityEngine.TextMesh))).text = ((object) Reflect.field(_data, "HeroName")).ToString();
        (this.HeroLifeText1.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = ((object) Reflect.field(_data, "LifeQuality")).ToString();
        (this.HeroAttackText1.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = ((object) Reflect.field(_data, "AttackQuality")).ToString();
        (this.HeroDefenseText1.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = ((object) Reflect.field(_data, "DefenseQuality")).ToString();
        (this.HeroSpeedText1.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = ((object) Reflect.field(_data, "SpeedQuality")).ToString();
        (HeroSkillText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = (string) RuntimeServices.Coerce(Reflect.field(_data, "SkillName"), typeof(string));
        (HeroStrengthenAddtionText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = (string) RuntimeServices.Coerce(Reflect.field(_data, "Addtion"), typeof(string));
        (HeroStrengthenText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = (string) RuntimeServices.Coerce(Reflect.field(_data, "StrengthenShowText"), typeof(string));
        (HeroGatherAddtionText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = (string) RuntimeServices.Coerce(Reflect.field(_data, "Addtion"), typeof(string));
        (HeroStrengthenAddtionText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = (string) RuntimeServices.Coerce(Reflect.field(_data, "StrengthenEffect"), typeof(string));
        // The description goes through TextWarp: or_text is set first and fomat_text is called
        // after it.
        TextWarp descriptionWarp = (TextWarp) this.HeroDescriptionText.GetComponent(typeof(TextWarp));
        {
            TextWarp textWarp = descriptionWarp;
            textWarp.or_text = (string) RuntimeServices.Coerce(Reflect.field(_data, "Description"), typeof(string));
        }
        descriptionWarp.fomat_text();
        // A positive level shows as a plus label, so 3 becomes "+3", while zero or a negative
        // level clears the text. The status branches for HeroStatus 0 and above overwrite this
        // label later, and for the negative statuses its renderer stays disabled, so it is not
        // visible in those cases.
        int strengthenLv = RuntimeServices.UnboxInt32(Reflect.field(_data, "StrengthenLv"));
        if (strengthenLv > 0)
        {
            (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "+" + strengthenLv.ToString();
        }
        else
        {
            (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = string.Empty;
        }
        // HeroStatus is unboxed again as an int here to drive the button layout; the star logic
        // above compared the boxed value instead.
        int heroStatus = RuntimeServices.UnboxInt32(Reflect.field(_data, "HeroStatus"));
        // currentStrengthenLv and maxStrengthenLv come from StrengthenLv and MaxStrengthLev and
        // are only compared inside the HeroStatus 3-and-above branch.
        int currentStrengthenLv = RuntimeServices.UnboxInt32(Reflect.field(_data, "StrengthenLv"));
        int maxStrengthenLv = RuntimeServices.UnboxInt32(Reflect.field(_data, "MaxStrengthLev"));
        The_2D_Tile_Sprite_MeshUV buySprite = (The_2D_Tile_Sprite_MeshUV) this.HeroBuyBtn.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        The_2D_Tile_Sprite_MeshUV gatherSprite = (The_2D_Tile_Sprite_MeshUV) this.HeroGatherBtn.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        The_2D_Tile_Sprite_MeshUV strengthenSprite = (The_2D_Tile_Sprite_MeshUV) this.HeroStrengthenBtn.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        // Every button, label and status mark is hidden first. A button is also moved to local X
        // -10000 besides having its renderer disabled. The branches below then reveal only what
        // the current status needs and put the button back at X 0, so nothing from the previously
        // shown hero carries over.
        this.HeroBuyBtn.renderer.enabled = false;
        SetLocalX(this.HeroBuyBtn, -10000);
        this.HeroBuyBtnText.renderer.enabled = false;
        this.HeroStrengthenBtn.renderer.enabled = false;
        SetLocalX(this.HeroStrengthenBtn, -10000);
        this.HeroStrengthenBtnText.renderer.enabled = false;
        this.HeroGatherBtn.renderer.enabled = false;
        SetLocalX(this.HeroGatherBtn, -10000);
        this.HeroGatherBtnText.renderer.enabled = false;
        this.HeroGatherAddtionBmp.renderer.enabled = false;
        UnityEngine.Material buyTextMaterial;
        // The three bonus texts start with the "Gray" grade material; only the status branches for
        // 0 and above switch some of them to "Yellow".
        this.HeroGatherAddtionText.renderer.material = this.get_Materials_Grade(null, false, "Gray");
        this.HeroStrengthenText.renderer.material = this.get_Materials_Grade(null, false, "Gray");
        this.HeroStrengthenAddtionText.renderer.material = this.get_Materials_Grade(null, false, "Gray");
        this.HeroStatusText.renderer.enabled = false;
        this.HeroStatusBmp.renderer.enabled = false;
        this.HeroStatusTextBuy.renderer.enabled = false;
        this.HeroStatusBmpBuy.renderer.enabled = false;
        // HeroStatus -2 shows only the buy button, with sprite (837, 284) and a 229,229,229 label.
        if (heroStatus == -2)
        {
            this.HeroBuyBtn.renderer.enabled = true;
            SetLocalX(this.HeroBuyBtn, 0);
            buySprite.SpriteX = 837;
            buySprite.SpriteY = 284;
            this.HeroBuyBtnText.renderer.enabled = true;
            buyTextMaterial = CommonJs_.get_rgb_text_color(229, 229, 229);
            this.HeroBuyBtnText.renderer.material = buyTextMaterial;
        }
        else if (heroStatus == -1)
        {
            this.HeroBuyBtn.renderer.enabled = true;
            SetLocalX(this.HeroBuyBtn, 0);
            buySprite.SpriteX = 837;
            buySprite.SpriteY = 213;
            this.HeroBuyBtnText.renderer.enabled = true;
            this.HeroStatusTextBuy.renderer.enabled = true;
            this.HeroBuyBtnText.renderer.material = CommonJs_.get_rgb_text_color(147, 59, 1);
        }
        else if (heroStatus >= 0 && heroStatus < 3)
        {
            this.HeroGatherAddtionText.renderer.material = this.get_Materials_Grade(null, false, "Yellow");
            this.HeroGatherAddtionBmp.renderer.enabled = true;
            // With IsGather true, the gather button gets sprite (837, 284), a 229 grey label and
            // its fixed text, and the status text and icon are enabled. With IsGather false it
            // gets (837, 213) and a 147,59,1 label.
            if (RuntimeServices.ToBool(Reflect.field(_data, "IsGather")))
            {
                this.HeroGatherBtn.renderer.enabled = true;
                SetLocalX(this.HeroGatherBtn, 0);
                this.HeroGatherBtnText.renderer.enabled = true;
                gatherSprite.SpriteX = 837;
                gatherSprite.SpriteY = 284;
                this.HeroGatherBtnText.renderer.material = CommonJs_.get_rgb_text_color(229, 229, 229);
                (this.HeroGatherBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "已参悟";
                this.HeroStrengthenBtn.renderer.enabled = true;
                SetLocalX(this.HeroStrengthenBtn, 0);
                strengthenSprite.SpriteX = 837;
                strengthenSprite.SpriteY = 71;
                this.HeroStrengthenBtnText.renderer.enabled = true;
                (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "提升霸气";
                this.HeroStrengthenBtnText.renderer.material = CommonJs_.get_rgb_text_color(49, 120, 0);
                this.HeroStatusText.renderer.enabled = true;
                this.HeroStatusBmp.renderer.enabled = true;
            }
            else
            {
                this.HeroGatherBtn.renderer.enabled = true;
                SetLocalX(this.HeroGatherBtn, 0);
                this.HeroGatherBtnText.renderer.enabled = true;
                gatherSprite.SpriteX = 837;
                gatherSprite.SpriteY = 213;
                this.HeroGatherBtnText.renderer.material = CommonJs_.get_rgb_text_color(147, 59, 1);
                (this.HeroGatherBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "参悟";
                this.HeroStrengthenBtn.renderer.enabled = true;
                SetLocalX(this.HeroStrengthenBtn, 0);
                strengthenSprite.SpriteX = 837;
                strengthenSprite.SpriteY = 71;
                this.HeroStrengthenBtnText.renderer.enabled = true;
                (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "提升霸气";
                this.HeroStrengthenBtnText.renderer.material = CommonJs_.get_rgb_text_color(49, 120, 0);
            }
        }
        else if (heroStatus >= 3)
        {
            this.HeroGatherAddtionText.renderer.material = this.get_Materials_Grade(null, false, "Yellow");
            this.HeroGatherAddtionBmp.renderer.enabled = true;
            this.HeroStrengthenText.renderer.material = this.get_Materials_Grade(null, false, "Yellow");
            this.HeroStrengthenAddtionText.renderer.material = this.get_Materials_Grade(null, false, "Yellow");
            // This branch mirrors the 0-to-2 gather logic with the IsGather test reversed. A hero
            // not yet marked IsGather gets sprite (837, 213) and no status marks.
            if (!RuntimeServices.ToBool(Reflect.field(_data, "IsGather")))
            {
                this.HeroGatherBtn.renderer.enabled = true;
                SetLocalX(this.HeroGatherBtn, 0);
                this.HeroGatherBtnText.renderer.enabled = true;
                gatherSprite.SpriteX = 837;
                gatherSprite.SpriteY = 213;
                this.HeroGatherBtnText.renderer.material = CommonJs_.get_rgb_text_color(147, 59, 1);
                (this.HeroGatherBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "参悟";
                if (currentStrengthenLv < maxStrengthenLv)
                {
                    this.HeroStrengthenBtn.renderer.enabled = true;
                    SetLocalX(this.HeroStrengthenBtn, 0);
                    strengthenSprite.SpriteX = 837;
                    strengthenSprite.SpriteY = 71;
                    this.HeroStrengthenBtnText.renderer.enabled = true;
                    (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "强化训练";
                    this.HeroStrengthenBtnText.renderer.material = CommonJs_.get_rgb_text_color(49, 120, 0);
                }
                else
                {
                    this.HeroStrengthenBtn.renderer.enabled = true;
                    SetLocalX(this.HeroStrengthenBtn, 0);
                    strengthenSprite.SpriteX = 837;
                    strengthenSprite.SpriteY = 71;
                    this.HeroStrengthenBtnText.renderer.enabled = true;
                    (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "强化训练";
                    this.HeroStrengthenBtnText.renderer.material = CommonJs_.get_rgb_text_color(49, 120, 0);
                }
            }
            else
            {
                this.HeroGatherBtn.renderer.enabled = true;
                SetLocalX(this.HeroGatherBtn, 0);
                this.HeroGatherBtnText.renderer.enabled = true;
                gatherSprite.SpriteX = 837;
                gatherSprite.SpriteY = 284;
                this.HeroGatherBtnText.renderer.material = CommonJs_.get_rgb_text_color(229, 229, 229);
                (this.HeroGatherBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "已参悟";
                if (currentStrengthenLv < maxStrengthenLv)
                {
                    this.HeroStrengthenBtn.renderer.enabled = true;
                    SetLocalX(this.HeroStrengthenBtn, 0);
                    strengthenSprite.SpriteX = 837;
                    strengthenSprite.SpriteY = 71;
                    this.HeroStrengthenBtnText.renderer.enabled = true;
                    (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "强化训练";
                    this.HeroStrengthenBtnText.renderer.material = CommonJs_.get_rgb_text_color(49, 120, 0);
                }
                else
                {
                    this.HeroStrengthenBtn.renderer.enabled = true;
                    SetLocalX(this.HeroStrengthenBtn, 0);
                    strengthenSprite.SpriteX = 837;
                    strengthenSprite.SpriteY = 71;
                    this.HeroStrengthenBtnText.renderer.enabled = true;
                    (this.HeroStrengthenBtnText.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh).text = "强化训练";
                    this.HeroStrengthenBtnText.renderer.material = CommonJs_.get_rgb_text_color(49, 120, 0);
                }
                // The status text and icon are shown only when IsGather is true, the same rule as
                // in the 0-to-2 branch.
                this.HeroStatusText.renderer.enabled = true;
                this.HeroStatusBmp.renderer.enabled = true;
            }
        }
        // The button sprites are refreshed once, after the branch has set their coordinates.
        // Hidden buttons are refreshed too, with whatever coordinates they last held.
        buySprite.set_mesh_uv();
        gatherSprite.set_mesh_uv();
        strengthenSprite.set_mesh_uv();
    }

    /// <summary>
    /// Vector3 is a struct, so localPosition is copied, changed and assigned back; setting
    /// target.localPosition.x directly would not compile.
    /// </summary>
    private static void SetLocalX(UnityEngine.Transform target, float x)
    {
        UnityEngine.Vector3 position = target.localPosition;
        position.x = x;
        target.localPosition = position;
    }

    /// <summary>
    /// Instantiates the prefab that Goals returns for the model name and attaches it to the info
    /// text node. It then sets the local pose, hides the 2D info child, plays "idle" on the 3D
    /// child and applies layer 9 through TinyUI.
    /// </summary>
    private void CreateRole(string modelName)
    {
        UnityEngine.Vector3 position = new UnityEngine.Vector3(0.069859f, 1.968598f, 5);
        UnityEngine.Vector3 scale = new UnityEngine.Vector3(1.3f, 1.3f, 1.3f);
        // "hz-leishen" and "hz-moliya" keep X 0.069859 and scale 1.3. Every other name, including
        // an empty one, gets X -3.656279 and scale 1.5, with Y and Z unchanged.
        if (modelName != "hz-leishen" && modelName != "hz-moliya")
        {
            position = new UnityEngine.Vector3(-3.656279f, 1.968598f, 5);
            scale = new UnityEngine.Vector3(1.5f, 1.5f, 1.5f);
        }
        UnityEngine.Vector3 rotation = new UnityEngine.Vector3(0, 0, -180);
        int layer = 9;
        UnityEngine.Transform prefab = Goals.get_prefab_by_aniname(modelName);
        // Object.Instantiate returns an Object, and the cast to Transform holds because the prefab
        // passed in is a Transform.
        roleObj = ((UnityEngine.Transform) Object.Instantiate(prefab));
        // The parent is set before the local values below, so position, rotation and scale are
        // measured in the info text node's space.
        roleObj.transform.parent = this.transform.Find("GatherHero_Container/GatherHero_HeroInfo_Text");
        roleObj.localPosition = position;
        roleObj.localEulerAngles = rotation;
        roleObj.localScale = scale;
        // Both child names contain spaces and must match the prefab exactly. Find returns null for
        // a missing child, and the next lines would then throw.
        UnityEngine.Transform peopleInfo = roleObj.transform.Find("2d people info");
        UnityEngine.Transform model = roleObj.transform.Find("3d model");
        peopleInfo.gameObject.SetActive(false);
        // Uses the legacy Animation component on the 3D child, so that child must own a clip named
        // "idle".
        model.animation.Play("idle");
        TinyUI.Instance().SetObjLayer(roleObj, layer);
    }

    /// <summary>
    /// Unity's Object.Destroy removes the model's GameObject at the end of the current frame, not
    /// at once. roleObj keeps its reference, and CreateRole later points it at the new instance.
    /// </summary>
    public virtual void destroyModel()
    {
        Object.Destroy(roleObj.gameObject);
    }
}
