/*
 * Relays page drags: Start subscribes to the drag object's PageDrag, and each drag's page change
 * is parsed and reposted through Msger as "GetCurrentPageNum".
 */
using UnityEngine;
/*--------------脚本说明-------------
 * 控制宝石镶嵌界面翻页的实时逻辑
 * 挂载脚本的文件前缀：M
 * 一般来说，这个文件写成一个类， 通过实例化对象来实现逻辑
 */
[System.Serializable]
public class M_GemInlaidGemPage : MonoBehaviour {

    public V_GemInlaidGemPage Viewer;

    public NotificationCenter Msger;


    public M_GemInlaidGemPage()
    {


    }
	// Use this for initialization
	public virtual void Start () {
        PageDrag pageDrag = (PageDrag)Viewer.DragObj.GetComponent(typeof(PageDrag));
        pageDrag.AddObserver(this, "on_drag_over_page_change");
	}

    public virtual void on_drag_over_page_change(Notification e)
    {
        object data = e.data;
        // Non-string payloads are coerced to text so int.Parse can read them.
        if (!(data is string)) data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(string));
        // Non-numeric text throws here, so nothing is posted.
        int change = int.Parse((string)data);
        Msger.PostNotification(this, "GetCurrentPageNum",change);
    }
}
