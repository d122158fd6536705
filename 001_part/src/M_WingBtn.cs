/*
 * Keeps one tab button in step with the others: each instance listens for set_Btn_status on the
 * shared Msger. The instance whose btnName matches the data shows its bg, hides its title at world
 * z -1100 and uses the yellow sprite coordinates. Every other instance does the reverse with the
 * gray ones. setArrObj must run before a status arrives; until then btnName is null and a named
 * status never selects this button.
 */
using System;
using UnityEngine;

[Serializable]
public class M_WingBtn : MonoBehaviour
{
    public ViewBase Viewer;
    //事件中心
    public NotificationCenter Msger;
    private int tfYellowX;
    private int tfYellowY;
    private int tfGrayX;
    private int tfGrayY;
    private string btnName;
    
    public void Start ()
    {
        AddEventListeners();
    }
    
    //添加监听
    public void AddEventListeners ()
    {
        Msger.AddObserver(this,"set_Btn_status");
    }
    
    //设置按钮状态
    public void set_Btn_status (Notification e)
    {
        GameObject bg = Viewer.HashMap ["bg"].GameObj;
        GameObject title = Viewer.HashMap ["title"].GameObj;
        
        GameObject title_tf = Viewer.HashMap ["title_tf"].GameObj;
        The_2D_Tile_Sprite_MeshUV zyTitleTfSprite = (The_2D_Tile_Sprite_MeshUV)title_tf.GetComponent (typeof(The_2D_Tile_Sprite_MeshUV));
        if (btnName == (e.data as string))
        {
            bg.transform.localPosition = new Vector3 (bg.transform.localPosition.x , bg.transform.localPosition.y , 0);
            title.transform.position = new Vector3 (title.transform.position.x , title.transform.position.y , -1100);
			zyTitleTfSprite.SpriteX = tfYellowX;
			zyTitleTfSprite.SpriteY = tfYellowY;
        }
        else
        {
            title.transform.localPosition = new Vector3 (title.transform.localPosition.x , title.transform.localPosition.y , 0);
            bg.transform.position = new Vector3 (bg.transform.position.x , bg.transform.position.y , -1100);
			zyTitleTfSprite.SpriteX = tfGrayX;
			zyTitleTfSprite.SpriteY = tfGrayY;
        }
		// Rebuilds the UVs so the new SpriteX and SpriteY take effect.
		zyTitleTfSprite.set_mesh_uv();
    }
    
    public void setArrObj (string[] arrObj)
    {
        if ( null != arrObj)
        {
            btnName = arrObj[0];
            // Indices 1 and 3 give the yellow X and Y, and 2 and 4 the gray ones.
            // {"btn1","137","323","47","47"} gives yellow (137,47) and gray (323,47). int.Parse
            // throws on non-numeric text.
            tfYellowX = (int.Parse (arrObj[1]));
            tfYellowY = (int.Parse (arrObj[3]));
            
            tfGrayX = (int.Parse (arrObj[2]));
            tfGrayY = (int.Parse (arrObj[4]));
        }
    }
}
