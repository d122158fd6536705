/*
 * Lays out one chat message row and handles clicks on its head icon. SetChatInfo reads the message
 * fields from a dynamic info object and fills the view's texts. It picks atlas regions by channel,
 * stretches a nine-slice background around the text and mirrors the layout for the player's own
 * messages. It then returns where the next row should start. A head-icon release posts IconClick
 * tagged with this row's index on Msger, and a matching Chat_ClickMenu reply is turned into a
 * main_on_event. SetChatInfo must run first, because it stores the index and registers both
 * observers.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class M_ChatPage_Item : MonoBehaviour
{
    public V_ChatPage_Item Viewer;

    /// <summary>
    /// Shared notification channel: IconClick is posted here and Chat_ClickMenu replies arrive
    /// here.
    /// </summary>
    public NotificationCenter Msger;

    /// <summary>
    /// Vertical offsets added to every nine-slice piece's SpriteY, indexed by channel - 1, so
    /// channels run 1 to 4.
    /// </summary>
    private int[] textBgArr;

    /// <summary>
    /// Atlas coordinates for IconBg, indexed by channel - 1.
    /// </summary>
    private Vector2[] iconBgPos;

    /// <summary>
    /// Atlas coordinates for the ChatTextBg1 tail sprite, indexed by channel - 1.
    /// </summary>
    private Vector2[] iconBg1Pos;

    /// <summary>
    /// Row index taken from the info object; it tags outgoing IconClick data and filters incoming
    /// Chat_ClickMenu replies.
    /// </summary>
    private int index;

    private C_ClickMenu clickMenu;

    public M_ChatPage_Item()
    {
        this.textBgArr = new int[] {-45, 47, -90, 94};
        this.iconBgPos = new Vector2[] {new Vector2(893f, 551f), new Vector2(799f, 459f), new Vector2(799f, 551f), new Vector2(799f, 643f)};
        this.iconBg1Pos = new Vector2[] {new Vector2(989f, 688f), new Vector2(973f, 701f), new Vector2(973f, 688f), new Vector2(1007f, 688f)};
    }

    /// <summary>
    /// Positions the row at _startPos, or at _rightPosX for own messages, and returns _startPos
    /// with only y advanced for the next row.
    /// </summary>
    public virtual Vector3 SetChatInfo(haxe.lang.DynamicObject _info, GameObject _gameObj, Vector3 _startPos, float _rightPosX, Material _headMaterial)
    {
        int channel = RuntimeServices.UnboxInt32(Reflect.field(_info, "Channel"));
        object nameValue = Reflect.field(_info, "Name");
        // Non-string values are coerced, so a numeric Name still displays.
        if (!(nameValue is string)) nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
        string playerName = (string)nameValue;
        int vip = RuntimeServices.UnboxInt32(Reflect.field(_info, "Vip"));
        bool isSelf = RuntimeServices.UnboxBoolean(Reflect.field(_info, "IsSelf"));
        object contentValue = Reflect.field(_info, "Content");
        if (!(contentValue is string)) contentValue = RuntimeServices.Coerce(contentValue, typeof(string));
        string content = (string)contentValue;
        int headX = RuntimeServices.UnboxInt32(Reflect.field(_info, "X"));
        int headY = RuntimeServices.UnboxInt32(Reflect.field(_info, "Y"));
        // Stored before any observer is registered, so click handlers compare against this row's
        // index.
        this.index = RuntimeServices.UnboxInt32(Reflect.field(_info, "Index"));
        _gameObj.transform.position = _startPos;
        if (vip > 0)
        {
            this.Viewer.HashMap["Vip"].GameObj.SetActive(true);
            this.Viewer.HashMap["Vip"].text.text = vip.ToString();
        }
        this.Viewer.NameText.text = playerName;
        this.Viewer.ChatText.change_text(content);
        // Channel -1 skips all channel styling, so the head, icon background and tail keep their
        // current sprites.
        if (channel != -1) this.setChannelData(channel, headX, headY, _headMaterial);

        // The background is sized by moving Nines[8] and then calling PrepChange, rather than by
        // scaling.
        Transform corner = this.Viewer.ChatTextBg.Nines[8];
        float cornerWidth = corner.renderer.bounds.size.x;
        float cornerHeight = corner.renderer.bounds.size.y;
        float tailWidth = this.Viewer.ChatTextBg1.transform.renderer.bounds.size.x;
        float iconBgWidth = this.Viewer.IconBg.transform.renderer.bounds.size.x;
        Bounds nameBounds = this.Viewer.NameText.transform.renderer.bounds;

        // Example: start x 0, text width 3, cornerWidth 0.2, iconBgWidth 0.5, tailWidth 0.1 gives
        // cornerX = 3 + 0.2 + 0.5 + 0.2 = 3.9.
        float cornerX = _startPos.x + this.Viewer.ChatText.FontTotalWidth + cornerWidth + iconBgWidth + 2 * tailWidth;
        Vector3 cornerPos = corner.position;
        cornerPos.x = cornerX;
        corner.position = cornerPos;
        // Height covers the text, the corner piece and the name line above it.
        float cornerY = _startPos.y + this.Viewer.ChatText.FontTotalHeight + cornerHeight + nameBounds.size.y;
        cornerPos = corner.position;
        cornerPos.y = cornerY;
        corner.position = cornerPos;
        this.Viewer.ChatTextBg.PrepChange();

        // Own messages are right-aligned, with the sex icon and text moved relative to Nines[6]
        // instead of the corner.
        if (isSelf)
        {
            Vector3 itemPos = _gameObj.transform.position;
            itemPos.x = _rightPosX;
            _gameObj.transform.position = itemPos;

            Transform leftEdge = this.Viewer.ChatTextBg.Nines[6];
            // Width from the widths of Nines[8], [6] and [7]; the background is then placed that
            // far, plus 1.5 tail widths, left of _rightPosX.
            float bgWidth = cornerWidth + leftEdge.renderer.bounds.size.x + this.Viewer.ChatTextBg.Nines[7].renderer.bounds.size.x;
            Vector3 bgPos = this.Viewer.ChatTextBg.transform.position;
            bgPos.x = _rightPosX - bgWidth - 1.5f * tailWidth;
            this.Viewer.ChatTextBg.transform.position = bgPos;

            Vector3 namePos = this.Viewer.NameText.transform.position;
            namePos.x = _rightPosX - nameBounds.size.x - 1.5f * tailWidth;
            this.Viewer.NameText.transform.position = namePos;

            // Centres the sex icon on the left edge of Nines[6].
            float sexX = leftEdge.position.x - this.Viewer.SexIcon.renderer.bounds.size.x / 2;
            Vector3 sexPos = this.Viewer.SexIcon.position;
            sexPos.x = sexX;
            this.Viewer.SexIcon.position = sexPos;

            float textX = leftEdge.position.x + leftEdge.renderer.bounds.size.x;
            Vector3 textPos = this.Viewer.ChatText.transform.position;
            textPos.x = textX;
            this.Viewer.ChatText.transform.position = textPos;

            // Flipping the tail 180 degrees shifts it down, so it is raised by its own height to
            // stay in place.
            this.Viewer.ChatTextBg1.Rotate(0f, 0f, 180f);
            float tailY = this.Viewer.ChatTextBg1.position.y + this.Viewer.ChatTextBg1.renderer.bounds.size.y;
            Vector3 tailPos = this.Viewer.ChatTextBg1.position;
            tailPos.y = tailY;
            this.Viewer.ChatTextBg1.position = tailPos;

            // Puts the tail just right of the corner; subtracting 0.002 leaves a slight overlap
            // with the background.
            float tailX = corner.position.x + cornerWidth + this.Viewer.ChatTextBg1.renderer.bounds.size.x - 0.002f;
            tailPos = this.Viewer.ChatTextBg1.position;
            tailPos.x = tailX;
            this.Viewer.ChatTextBg1.position = tailPos;
        }
        else
        {
            float sexX = corner.position.x;
            Vector3 sexPos = this.Viewer.SexIcon.position;
            sexPos.x = sexX;
            this.Viewer.SexIcon.position = sexPos;
            // Head-icon clicks are wired only for other players' messages that have a channel.
            if (channel != -1)
            {
                this.Viewer.HashMap["HeadIcon"].Button.AddObserver((object)this, "on_release");
                this.Msger.AddObserver((object)this, "Chat_ClickMenu");
            }
        }
        // Advances by two corner heights past the top corner to leave a gap before the next row.
        _startPos.y = corner.position.y + 2 * cornerHeight;
        return _startPos;
    }

    private void setChannelData(int _channel, int _head_x, int _head_y, Material _headMaterial)
    {
        // Channels are 1-based, and the lookup arrays are 0-based.
        int channelIndex = _channel - 1;
        The_2D_Tile_Sprite_MeshUV sprite = null;
        this.Viewer.HashMap["HeadIcon"].GameObj.renderer.material = _headMaterial;
        sprite = (The_2D_Tile_Sprite_MeshUV)(object)this.Viewer.HashMap["HeadIcon"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        sprite.SpriteX = _head_x;
        sprite.SpriteY = _head_y;
        // The head region is always 80 by 80 atlas units at (_head_x, _head_y).
        sprite.SpriteWidth = 80;
        sprite.SpriteHeight = 80;
        sprite.set_mesh_uv();
        sprite = (The_2D_Tile_Sprite_MeshUV)(object)this.Viewer.IconBg.GetComponent("The_2D_Tile_Sprite_MeshUV");
        sprite.SpriteX = this.iconBgPos[channelIndex].x;
        sprite.SpriteY = this.iconBgPos[channelIndex].y;
        sprite.set_mesh_uv();
        sprite = (The_2D_Tile_Sprite_MeshUV)(object)this.Viewer.ChatTextBg1.GetComponent("The_2D_Tile_Sprite_MeshUV");
        sprite.SpriteX = this.iconBg1Pos[channelIndex].x;
        sprite.SpriteY = this.iconBg1Pos[channelIndex].y;
        sprite.set_mesh_uv();
        Transform[] nines = this.Viewer.ChatTextBg.Nines;
        for (int n = 0; n < Extensions.get_length((System.Array)nines); n++)
        {
            sprite = (The_2D_Tile_Sprite_MeshUV)(object)nines[n].GetComponent("The_2D_Tile_Sprite_MeshUV");
            // The offset is added to each piece's current SpriteY, not assigned.
            sprite.SpriteY = sprite.SpriteY + this.textBgArr[channelIndex];
            sprite.set_mesh_uv();
        }
    }

    public virtual void on_release(Notification _arg1)
    {
        // Reacts only to releases whose data is this row's head icon GameObj.
        if (RuntimeServices.EqualityOperator(_arg1.data, this.Viewer.HashMap["HeadIcon"].GameObj))
        {
            // Payload layout: [0] is the icon's world position and [1] is this row's index.
            UnityScript.Lang.Array args = new UnityScript.Lang.Array(2);
            args[0] = (object)this.Viewer.HashMap["HeadIcon"].GameObj.transform.position;
            args[1] = (object)this.index;
            this.Msger.PostNotification((object)this, "IconClick", (object)args);
        }
    }

    public virtual void Chat_ClickMenu(Notification _arg1)
    {
        object dataValue = _arg1.data;
        if (!(dataValue is UnityScript.Lang.Array)) dataValue = RuntimeServices.Coerce(dataValue, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array args = (UnityScript.Lang.Array)dataValue;
        // Every row receives each reply, so only the row whose index equals args[1] acts on it.
        if (RuntimeServices.EqualityOperator(args[1], (object)this.index))
        {
            int menuIndex = RuntimeServices.UnboxInt32(args[0]);
            // A menu choice of -1 means nothing was picked, and no event is posted.
            if (menuIndex != -1)
            {
                haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
                haxe.lang.DynamicObject eventParam = new haxe.lang.DynamicObject();
                Reflect.setField((object)eventData, "EventType", (object)"click");
                Reflect.setField((object)eventData, "EventNode", (object)"Chat_Page");
                Reflect.setField((object)eventData, "EventFrom", (object)"UIChat_Page");
                Reflect.setField((object)eventData, "EventThingsName", (object)"Chat_Link_Clicked");
                Reflect.setField((object)eventParam, "Index", (object)this.index);
                Reflect.setField((object)eventParam, "LinkType", (object)1);
                // The menu choice becomes 1-based, so choice 0 is sent as Event_Type 1.
                Reflect.setField((object)eventParam, "Event_Type", (object)(menuIndex + 1));
                Reflect.setField((object)eventParam, "WindowId", (object)WIN_ID.WIN_ID_CHAT);
                Reflect.setField((object)eventData, "EventParam", (object)eventParam);
                // Posted on the default center, not on Msger.
                NotificationCenter.DefaultCenter().PostNotification((object)this, "main_on_event", (object)eventData);
            }
        }
    }
}
