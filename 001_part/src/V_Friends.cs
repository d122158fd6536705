/*
 * Holds the friends view's head icon and texts, the friend list parent, a start point and a
 * FriendsItem object. It also holds the add-friend panel with its buttons and the slip object.
 */
using UnityEngine;
using System;
[Serializable]
public class V_Friends : ViewBase
{
    public GuiButtonWithEvent CloseBtn;
    public GuiButtonWithEvent ShowAddFriendBtn;
    public The_2D_Tile_Sprite_MeshUV HeadIcon;
    public TextMesh NameText;
    public TextMesh PositionText;
    public Transform FriendItemParent;
    public Transform StartPoint;
    public GameObject FriendsItem;
    public GameObject AddFriend;
    public GuiButtonWithEvent AddFriendBtn;
    public GuiButtonWithEvent AddFriendCloseBtn;
    public GameObject SlipObj; 
}
