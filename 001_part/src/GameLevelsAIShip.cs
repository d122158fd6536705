/*
 * Rebuilds the computer-controlled ships on the level map whenever a SeaRoute event arrives. Every
 * child of shipList is destroyed first. Then one copy of the ship prefab is created under this
 * object for each route. Each copy is labelled with its nickname in a quality colour, given title
 * icons from namePoint, and sent along a curved two-point path from its current position to its
 * next one. RandomPos adds a random x and z jitter, so ships given the same coordinates are spread
 * apart.
 */
using System;
using System.Collections;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class GameLevelsAIShip : MonoBehaviour
{
    
    /// <summary>
    /// Prefab that is cloned once per route.
    /// </summary>
    public Transform ship = null;
    
    /// <summary>
    /// Parent whose children are all destroyed before new ships are made.
    /// </summary>
    public Transform shipList = null;
    
    private Common_Param_function CommonJS = null;

    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameLevelsAIShip");
        CommonJS = Common_Param_function.Instance();
    }
    
    public virtual void on_HxGameLevelsAIShip(Notification e)
    {
        int shipIndex;
        shipIndex = default(int);
        if (!(RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "SeaRoute")))
        {
            return;
        }
        // EventParam is an array of route objects and each one yields one ship, so an empty array
        // just clears the old ones.
        object routes = Reflect.field(e.data, "EventParam");
        object routeArray = routes;
        if (!(routes is Array))
        {
            routeArray = (Array) RuntimeServices.Coerce(routeArray, typeof(Array));
        }
        int routeCount = HxArray.getLength((Array) routeArray);
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(shipList);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Transform))
            {
                current = (Transform) RuntimeServices.Coerce(current, typeof(Transform));
            }
            Transform oldShip = (Transform) current;
            // Unity defers Destroy to the end of the frame, so the children stay enumerable while
            // this loop walks them.
            UnityEngine.Object.Destroy(((Component) oldShip).gameObject);
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, oldShip);
        }
        
        for (shipIndex = 0; shipIndex < routeCount; shipIndex++)
        {
            object routeList = routes;
            if (!(routes is Array))
            {
                routeList = (Array) RuntimeServices.Coerce(routeList, typeof(Array));
            }
            object route = HxArray.getChildByIndex((Array) routeList, shipIndex);
            Transform newShip = (Transform) UnityEngine.Object.Instantiate(ship);
            ((Component) newShip).transform.parent = ((Component) this).gameObject.transform;
            object namePoints = Reflect.field(route, "namePoint");
            object nickname = Reflect.field(route, "nickname");
            object quality = Reflect.field(route, "quality");
            float currentX = (float) RuntimeServices.UnboxSingle(Reflect.field(route, "currentPosX"));
            float currentY = (float) RuntimeServices.UnboxSingle(Reflect.field(route, "currentPosY"));
            float currentZ = (float) RuntimeServices.UnboxSingle(Reflect.field(route, "currentPosZ"));
            float nextX = (float) RuntimeServices.UnboxSingle(Reflect.field(route, "nextPosX"));
            float nextY = (float) RuntimeServices.UnboxSingle(Reflect.field(route, "nextPosY"));
            float nextZ = (float) RuntimeServices.UnboxSingle(Reflect.field(route, "nextPosZ"));
            // Only x and z are jittered. For example, a currentPosX of 10 becomes some value from
            // 9.5 to 10.5, while y is kept as given.
            Vector3 startPos = new Vector3(currentX + RandomPos(), currentY, currentZ + RandomPos());
            Vector3 endPos = new Vector3(nextX + RandomPos(), nextY, nextZ + RandomPos());
            int titleCount;
            object titlePoint;
            // Without namePoint no title icon is touched, so the visibility set in the prefab
            // stands.
            if (!(RuntimeServices.EqualityOperator(namePoints, null)))
            {
                object titleArray = namePoints;
                if (!(namePoints is Array))
                {
                    titleArray = (Array) RuntimeServices.Coerce(titleArray, typeof(Array));
                }
                titleCount = HxArray.getLength((Array) titleArray);
                for (int titleIndex = 0; titleIndex < titleCount; titleIndex++)
                {
                    object titleList = namePoints;
                    if (!(namePoints is Array))
                    {
                        titleList = (Array) RuntimeServices.Coerce(titleList, typeof(Array));
                    }
                    titlePoint = HxArray.getChildByIndex((Array) titleList, titleIndex);
                    // Icons are numbered from 1, so index 0 targets Title_Icon1/Title_Icon_1. The
                    // entry's X and Y pick the sprite cell, and the renderer is enabled only after
                    // set_mesh_uv applies them.
                    Transform titleIcon = newShip.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Title_Icon", titleIndex + 1), "/"), "Title_Icon_"), titleIndex + 1));
                    The_2D_Tile_Sprite_MeshUV titleSprite = (The_2D_Tile_Sprite_MeshUV) titleIcon.GetComponent("The_2D_Tile_Sprite_MeshUV");
                    titleSprite.SpriteX = (float) RuntimeServices.UnboxSingle(Reflect.field(titlePoint, "X"));
                    titleSprite.SpriteY = (float) RuntimeServices.UnboxSingle(Reflect.field(titlePoint, "Y"));
                    titleSprite.set_mesh_uv();
                    ((Component) titleIcon).renderer.enabled = true;
                }
            }
            TextMesh nameText = ((TextMesh) ((Component) ((Component) newShip.Find("name")).GetComponent(typeof(TextMesh))));
            TextMesh nameLabel = nameText;
            object nicknameText = nickname;
            if (!(nickname is string))
            {
                nicknameText = (string) RuntimeServices.Coerce(nicknameText, typeof(string));
            }
            nameLabel.text = (string) nicknameText;
            TextEffect nameEffect = ((TextEffect) ((Component) ((Component) newShip.Find("name")).GetComponent("TextEffect")));
            nameEffect.rebuild_text();
            ((Renderer) ((Component) ((MeshRenderer) ((Component) nameText).GetComponent(typeof(MeshRenderer)))).renderer).material = CommonJS.get_text_color(quality is string ? (string) quality : (string) RuntimeServices.Coerce(quality, typeof(string)));
            Transform shipObj = newShip.Find("ShipObj");
            // Only the ShipObj child is placed and moved, and the clone's root stays where
            // Instantiate put it.
            shipObj.position = startPos;
            Vector3[] pathPoints = new Vector3[2];
            pathPoints[0] = startPos;
            pathPoints[1] = endPos;
            // With SpeedBased, the 3 is a speed in units per second rather than a duration, so
            // longer routes take longer. The curved path runs once at a linear pace, and
            // OrientToPath turns the ship to face along it.
            Holoville.HOTween.HOTween.To(shipObj, System.Convert.ToSingle(3), new Holoville.HOTween.TweenParms().Prop("position", new Holoville.HOTween.Plugins.PlugVector3Path(pathPoints, Holoville.HOTween.PathType.Curved).OrientToPath()).Loops(1).Ease(Holoville.HOTween.EaseType.Linear).SpeedBased(true));
        }
    }
    
    /// <summary>
    /// Returns a random offset between -0.5 and 0.5, drawn anew for each coordinate.
    /// </summary>
    public virtual float RandomPos()
    {
        return UnityEngine.Random.Range(-0.5F, 0.5F);
    }
    
    public virtual void Main()
    {
    }
    
    public GameLevelsAIShip()
    {
    }
}
