/*
 * Recolours the quality ball display for a quality value. child_event_out receives the event
 * broadcast by the page and, for GetAllInfo or QualityLvUp, reads Quality and calls changeColor.
 * changeColor first resets every ball and effect through init and then applies three passes. Big
 * balls and effects switch at fixed thresholds between 20 and 130. Each small ball group fills a
 * count that grows with how far quality passes its threshold.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Qualification_Upgrade_Ball_ChangeClolor : MonoBehaviour
{
    /// <summary>
    /// Scratch reference that is reused by every loop for whichever sprite is being written; it
    /// carries no state between calls.
    /// </summary>
    private The_2D_Tile_Sprite_MeshUV ball;
    /// <summary>
    /// The threshold passes index BigBall up to 4 and LiziEffect up to 4, so high qualities need at
    /// least five entries in each.
    /// </summary>
    public GameObject[] BigBall;
    public GameObject[] LiziEffect;
    public GameObject[] GreenSmallBall;
    public GameObject[] BlueSmallBall;
    public GameObject[] PurpleSmallBall;
    public GameObject[] OrangeSmallBall;
    public GameObject[] RedSmallBall;

    public Qualification_Upgrade_Ball_ChangeClolor() { }

    public virtual void child_event_out(haxe.lang.DynamicObject e)
    {
        object thingsName = Reflect.field(e, "EventThingsName");
        if (!(thingsName is string)) thingsName = RuntimeServices.Coerce(thingsName, typeof(string));
        string name = (string)thingsName;
        // Any other EventThingsName is ignored, and the display keeps its current colours.
        if (name == "GetAllInfo" || name == "QualityLvUp")
        {
            object param = Reflect.field(e, "EventParam");
            if (!(param is haxe.lang.DynamicObject)) param = RuntimeServices.Coerce(param, typeof(haxe.lang.DynamicObject));

            haxe.lang.DynamicObject eventParam = (haxe.lang.DynamicObject)param;
            int quality = RuntimeServices.UnboxInt32(Reflect.field(eventParam, "Quality"));
            this.changeColor(quality);
        }
    }

    public virtual void changeColor(int _quality)
    {
        // Resetting first matters because the passes only light things up; without it a lower
        // quality after a higher one would leave the old balls lit.
        this.init();
        this.changeBigBallColor(_quality);
        this.changeLiziEffect(_quality);
        this.changeSmallBallColor(_quality);
    }

    public virtual void init()
    {
        int i;
        for (i = 0; i < this.BigBall.Length; i++)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.BigBall[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
            // Big ball i gets tile column 1 + 78·i on row 534, so i = 2 gives 157. The lit tiles
            // in changeBigBallColor use the same columns 1, 79, 157, 235 and 313 on row 456.
            this.ball.SpriteX = 1 + 78 * i;
            this.ball.SpriteY = 534;
            this.ball.set_mesh_uv();
        }
        for (i = 0; i < this.LiziEffect.Length; i++)
        {
            UnityEngine.Vector3 position = this.LiziEffect[i].transform.localPosition;
            // Reset moves every effect to x 100; changeLiziEffect places the ones that are reached
            // at fixed x and y positions.
            position.x = 100;
            this.LiziEffect[i].transform.localPosition = position;
        }
        for (i = 0; i < this.GreenSmallBall.Length; i++)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.GreenSmallBall[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
            // Each colour group resets to its own tile on row 612; the blue and red groups both
            // use column 97.
            this.ball.SpriteX = 145;
            this.ball.SpriteY = 612;
            this.ball.set_mesh_uv();
        }
        for (i = 0; i < this.BlueSmallBall.Length; i++)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.BlueSmallBall[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 97;
            this.ball.SpriteY = 612;
            this.ball.set_mesh_uv();
        }
        for (i = 0; i < this.PurpleSmallBall.Length; i++)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.PurpleSmallBall[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 121;
            this.ball.SpriteY = 612;
            this.ball.set_mesh_uv();
        }
        for (i = 0; i < this.OrangeSmallBall.Length; i++)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.OrangeSmallBall[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 169;
            this.ball.SpriteY = 612;
            this.ball.set_mesh_uv();
        }
        for (i = 0; i < this.RedSmallBall.Length; i++)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.RedSmallBall[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 97;
            this.ball.SpriteY = 612;
            this.ball.set_mesh_uv();
        }
    }

    public virtual void changeBigBallColor(int _quality)
    {
        // The checks are separate ifs, not else-ifs, so they add up: quality 60 lights BigBall 0,
        // 1 and 2.
        if (_quality >= 20)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.BigBall[0].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 1;
            this.ball.SpriteY = 456;
            this.ball.set_mesh_uv();
        }

        if (_quality >= 30)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.BigBall[1].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 79;
            this.ball.SpriteY = 456;
            this.ball.set_mesh_uv();
        }

        if (_quality >= 50)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.BigBall[2].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 157;
            this.ball.SpriteY = 456;
            this.ball.set_mesh_uv();
        }

        if (_quality >= 70)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.BigBall[3].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 235;
            this.ball.SpriteY = 456;
            this.ball.set_mesh_uv();
        }

        if (_quality >= 130)
        {
            this.ball = (The_2D_Tile_Sprite_MeshUV)this.BigBall[4].GetComponent("The_2D_Tile_Sprite_MeshUV");
            this.ball.SpriteX = 313;
            this.ball.SpriteY = 456;
            this.ball.set_mesh_uv();
        }
    }

    public virtual void changeLiziEffect(int _quality)
    {
        UnityEngine.Vector3 position;
        // Effects switch on at 30, 50, 70 and 130, and the fifth only above 130 because of the
        // strict test; quality 130 places four effects, and 131 places all five.
        if (_quality >= 30)
        {
            position = this.LiziEffect[0].transform.localPosition;
            position.x = -6.113145f;
            this.LiziEffect[0].transform.localPosition = position;
            position = this.LiziEffect[0].transform.localPosition;
            position.y = 1.314911f;
            this.LiziEffect[0].transform.localPosition = position;
        }

        if (_quality >= 50)
        {
            position = this.LiziEffect[1].transform.localPosition;
            position.x = -5.185483f;
            this.LiziEffect[1].transform.localPosition = position;
            position = this.LiziEffect[1].transform.localPosition;
            position.y = 1.710208f;
            this.LiziEffect[1].transform.localPosition = position;
        }

        if (_quality >= 70)
        {
            position = this.LiziEffect[2].transform.localPosition;
            position.x = -4.488935f;
            this.LiziEffect[2].transform.localPosition = position;
            position = this.LiziEffect[2].transform.localPosition;
            position.y = 0.9267228f;
            this.LiziEffect[2].transform.localPosition = position;
        }

        if (_quality >= 130)
        {
            position = this.LiziEffect[3].transform.localPosition;
            position.x = -3.682062f;
            this.LiziEffect[3].transform.localPosition = position;
            position = this.LiziEffect[3].transform.localPosition;
            position.y = 1.454116f;
            this.LiziEffect[3].transform.localPosition = position;
        }

        if (_quality > 130)
        {
            position = this.LiziEffect[4].transform.localPosition;
            position.x = -3.547922f;
            this.LiziEffect[4].transform.localPosition = position;
            position = this.LiziEffect[4].transform.localPosition;
            position.y = 0.3637354f;
            this.LiziEffect[4].transform.localPosition = position;
        }
    }

    public virtual void changeSmallBallColor(int _quality)
    {
        int index;
        int count;

        if (_quality >= 20)
        {
            // Green fills one ball per 1.6666666 points above 20, rounded up: quality 21 gives 1
            // ball and 24 gives 3. At exactly 20 the count is 0.
            count = (int)UnityEngine.Mathf.Ceil((_quality - 20f) / 1.6666666f);
            // The cap keeps the loop inside the array once the count grows past the number of
            // balls in the group.
            if (count > this.GreenSmallBall.Length) count = this.GreenSmallBall.Length;
            for (index = 0; index < count; index++)
            {
                this.ball = (The_2D_Tile_Sprite_MeshUV)this.GreenSmallBall[index].GetComponent("The_2D_Tile_Sprite_MeshUV");
                this.ball.SpriteX = 49;
                this.ball.SpriteY = 612;
                this.ball.set_mesh_uv();
            }
        }

        if (_quality >= 30)
        {
            // The other colours round down per 3.3333333 points above their own threshold: quality
            // 45 gives 4 blue balls, and exactly 30 gives none.
            count = (int)UnityEngine.Mathf.Floor((_quality - 30f) / 3.3333333f);
            if (count > this.BlueSmallBall.Length) count = this.BlueSmallBall.Length;
            for (index = 0; index < count; index++)
            {
                this.ball = (The_2D_Tile_Sprite_MeshUV)this.BlueSmallBall[index].GetComponent("The_2D_Tile_Sprite_MeshUV");
                this.ball.SpriteX = 1;
                this.ball.SpriteY = 612;
                this.ball.set_mesh_uv();
            }
        }

        if (_quality >= 50)
        {
            // Purple starts counting at 50; for example, quality 60 gives 3 purple balls.
            count = (int)UnityEngine.Mathf.Floor((_quality - 50f) / 3.3333333f);
            if (count > this.PurpleSmallBall.Length) count = this.PurpleSmallBall.Length;
            for (index = 0; index < count; index++)
            {
                this.ball = (The_2D_Tile_Sprite_MeshUV)this.PurpleSmallBall[index].GetComponent("The_2D_Tile_Sprite_MeshUV");
                this.ball.SpriteX = 25;
                this.ball.SpriteY = 612;
                this.ball.set_mesh_uv();
            }
        }

        if (_quality >= 70)
        {
            // Orange starts counting at 70; for example, quality 80 gives 3 orange balls.
            count = (int)UnityEngine.Mathf.Floor((_quality - 70f) / 3.3333333f);
            if (count > this.OrangeSmallBall.Length) count = this.OrangeSmallBall.Length;
            for (index = 0; index < count; index++)
            {
                this.ball = (The_2D_Tile_Sprite_MeshUV)this.OrangeSmallBall[index].GetComponent("The_2D_Tile_Sprite_MeshUV");
                this.ball.SpriteX = 73;
                this.ball.SpriteY = 612;
                this.ball.set_mesh_uv();
            }
        }

        if (_quality >= 130)
        {
            // Red starts at 130 and is also capped by its array length.
            count = (int)UnityEngine.Mathf.Floor((_quality - 130f) / 3.3333333f);
            if (count > this.RedSmallBall.Length) count = this.RedSmallBall.Length;
            for (index = 0; index < count; index++)
            {
                this.ball = (The_2D_Tile_Sprite_MeshUV)this.RedSmallBall[index].GetComponent("The_2D_Tile_Sprite_MeshUV");
                this.ball.SpriteX = 1;
                this.ball.SpriteY = 612;
                this.ball.set_mesh_uv();
            }
        }
    }
}
