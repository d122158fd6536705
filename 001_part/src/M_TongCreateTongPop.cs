/*
 * Runs a creation popup. The player picks one of two create types with radio buttons, types or
 * randomizes a name, and confirms or cancels. Start builds a C_EditText on EditBtn before the
 * observers are registered, and all six buttons route to on_release, which uses e.data to tell
 * them apart. Confirm sends a "Create" request carrying the chosen type and a name of at most 19
 * characters. Cancel resets the click layer to 1 and sends "Hide".
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;


[Serializable]
public class M_TongCreateTongPop : MonoBehaviour
{
    
    public V_TongCreateTongPop Viewer;
    public NotificationCenter Msger;
    private string editName;
    private C_EditText _editText;
    /// <summary>
    /// Set to 1 by the gold button and 0 by the copper button, and sent as Operate. The initial 1
    /// matches the gold choice.
    /// </summary>
    private int createType;
    /// <summary>
    /// Exclusive upper bound for the number of random letters, so a random name gets 0 to 9
    /// letters.
    /// </summary>
    private int CharactorMaxNum;
    private string AllCharactors;

    public M_TongCreateTongPop()
    {
        this.editName = "zhou";
        this.createType = 1;
        this.CharactorMaxNum = 10;
        this.AllCharactors = "abcdefghijklmnopqrstuvwxyz";
    }

    public void Start()
    {
        this._editText = new C_EditText();
        this._editText.Build(null, this.Viewer.EditBtn.gameObject, base.transform);
        this._editText.setEnabled(true, 50);
        this.AddEventListeners();
        this.init();
    }

    private void init()
    {
        // Moves the popup to world z 10 and leaves x and y unchanged.
        int depth = 10;
        UnityEngine.Vector3 position = this.Viewer.transform.position;
        position.z = depth;
        this.Viewer.transform.position = position;
    }

    public void AddEventListeners()
    {
        this.Viewer.CancelBtn.AddObserver(this, "on_release");
        this.Viewer.GoldCreateBtn.AddObserver(this, "on_release");
        this.Viewer.CopperCreatelBtn.AddObserver(this, "on_release");
        this.Viewer.ConfirmBtn.AddObserver(this, "on_release");
        this.Viewer.RandNameBtn.AddObserver(this, "on_release");
        this.Viewer.EditBtn.AddObserver(this, "on_release");
    }

    private void on_release(Notification e)
    {
        if (RuntimeServices.EqualityOperator(this.Viewer.CancelBtn.gameObject, e.data))
        {
            ClickLayer.NowClickLayer = 1;
            this.sendMessage(null, "Hide");
        }
        else if (RuntimeServices.EqualityOperator(this.Viewer.GoldCreateBtn.gameObject, e.data))
        {
            // The radio marker is moved to the chosen button's x and y while its own z is kept.
            this.createType = 1;
            float x = this.Viewer.GoldCreateBtn.transform.position.x;
            UnityEngine.Vector3 radioPosition = this.Viewer.RadioObj.position;
            radioPosition.x = x;
            this.Viewer.RadioObj.position = radioPosition;
            float y = this.Viewer.GoldCreateBtn.transform.position.y;
            UnityEngine.Vector3 radioPositionY = this.Viewer.RadioObj.position;
            radioPositionY.y = y;
            this.Viewer.RadioObj.position = radioPositionY;
        }
        else if (RuntimeServices.EqualityOperator(this.Viewer.CopperCreatelBtn.gameObject, e.data))
        {
            this.createType = 0;
            float copperX = this.Viewer.CopperCreatelBtn.transform.position.x;
            UnityEngine.Vector3 radioPosition = this.Viewer.RadioObj.position;
            radioPosition.x = copperX;
            this.Viewer.RadioObj.position = radioPosition;
            float copperY = this.Viewer.CopperCreatelBtn.transform.position.y;
            UnityEngine.Vector3 radioPositionY = this.Viewer.RadioObj.position;
            radioPositionY.y = copperY;
            this.Viewer.RadioObj.position = radioPositionY;
        }
        else if (RuntimeServices.EqualityOperator(this.Viewer.ConfirmBtn.gameObject, e.data))
        {
            // Confirm reads the name from the edit control's TextMesh and overwrites editName. A
            // name set by RandNameBtn into TongNameText is therefore sent only if it also appears
            // in that mesh.
            this.editName = this._editText._model.Viewer.TextMesh.text;
            // Names of 20 or more characters are cut to their first 19. For example, 25 characters
            // become 19, and a 19-character name is kept whole.
            if (20 <= this.editName.Length)
            {
                this.editName = this.editName.Substring(0, 0x13);
            }
            DynamicObject param = new DynamicObject();
            Reflect.setField(param, "Operate", this.createType);
            Reflect.setField(param, "GangName", this.editName);
            this.sendMessage(param, "Create");
            // Logs the name after the request has been posted.
            Debug.Log(this.editName);
        }
        else if (RuntimeServices.EqualityOperator(this.Viewer.RandNameBtn.gameObject, e.data))
        {
            this.editName = this.getRandomTongName();
            this.Viewer.TongNameText.text = this.editName;
        }
        else if (RuntimeServices.EqualityOperator(this.Viewer.EditBtn.gameObject, e.data))
        {
        }
    }

    private void sendMessage(object _param, string _thingsName)
    {
        DynamicObject message = new DynamicObject();
        Reflect.setField(message, "EventType", "click");
        Reflect.setField(message, "EventNode", "Gang");
        Reflect.setField(message, "EventFrom", "UITips");
        Reflect.setField(message, "EventThingsName", _thingsName);
        Reflect.setField(message, "EventParam", _param);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", message);
    }

    private string getRandomTongName()
    {
        string result = string.Empty;
        // Range(int, int) excludes the maximum, so length runs from 0 to 9.
        int length = UnityEngine.Random.Range(0, this.CharactorMaxNum);
        for (int i = 0; i < length; i++)
        {
            // 0x1a is the alphabet length of 26, so index runs from 0 to 25 and Substring(index,
            // 1) stays in range.
            int index = UnityEngine.Random.Range(0, 0x1a);
            result = RuntimeServices.op_Addition(result, this.AllCharactors.Substring(index, 1));
        }
        // Half the time a number from 0 to 9999 is appended. With 0 letters and no number, the
        // result is an empty string.
        int addNumber = UnityEngine.Random.Range(0, 2);
        if (addNumber > 0)
        {
            result = RuntimeServices.op_Addition(result, UnityEngine.Random.Range(0, 0x2710).ToString());
        }
        return result;
    }
}
