/*
 * Serialized references for the chat page: hide, send and input-cancel buttons, six channel
 * buttons, the left chat item template, list area with start and end points, name input, friends
 * panel and a Slip. It does not override Awake.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_ChatPage : ViewBase
{
    public GuiButtonWithEvent HideBtn;

    public GuiButtonWithEvent WolrdBtn;

    public GuiButtonWithEvent CampBtn;

    public GuiButtonWithEvent GangBtn;

    public GuiButtonWithEvent WhisperBtn;

    public GuiButtonWithEvent SystemBtn;
    public GuiButtonWithEvent FriendsBtn;

    public GuiButtonWithEvent SendBtn;

    public GuiButtonWithEvent InputNameCancelBtn;

    public GameObject Chat_Item_Left;

    public Transform Show_Area;

    public GameObject ChatListTextContent;
    public Transform StartPoint;
    public Transform EndPoint;
    public Material HeadMaterial;

    public GameObject InputName;

    public TextMesh ChannelText;

    public Transform Effect;
    public GameObject Friends;
    public Slip Slip;
    /// <summary>
    /// UpPos and DownPos are two fixed transforms, and nothing in this class moves anything between
    /// them.
    /// </summary>
    public Transform UpPos;
    
    public Transform DownPos;
}
