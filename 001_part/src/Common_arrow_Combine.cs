/*
 * Animates an arrow by moving its local y between two heights on a frame counter.
 * set_commbine_flag switches the arrow's sprite cell and position. The counter commbine also acts
 * as the on/off switch: zero stops Update, and only mode 2 starts it at 1.
 */
using UnityEngine;

[System.Serializable]
public class Common_arrow_Combine : MonoBehaviour
{
	
	private int commbine = 0;
	
	private bool skip = false;
	
	public Common_arrow_Combine()
	{
	}
	
	public virtual void Update()
	{
		if (commbine != 0)
		{
			commbine++;
			if (skip == false)
			{
				// While skip is false, the counter reaches 10 and holds the lower height until
				// frame 20. At 20 the phase flips and the counter restarts at 1.
				if (commbine>=20)
				{
					skip = true;
					commbine = 1;
				}
				else if (commbine >= 10)
				{
					float tempnum1_31 = 0.631542f;
					Vector3 tempv_32 = transform.localPosition;
					tempv_32.y = tempnum1_31;
					transform.localPosition = tempv_32;
				}
			}
			else
			{
				// In the skip phase, the arrow waits until the counter reaches 30. It then
				// restores the upper height and returns to the first phase.
				if (commbine >= 30)
				{
					float tempnum1_39 = 0.6819438f;
					Vector3 tempv_40 = transform.localPosition;
					tempv_40.y = tempnum1_39;
					transform.localPosition = tempv_40;
					skip = false;
					commbine = 1;
				}
			}
		}
	}
	
	public virtual void  set_commbine_flag(int commbine_n)
	{
		The_2D_Tile_Sprite_MeshUV temp_uv = ((The_2D_Tile_Sprite_MeshUV) GetComponent("The_2D_Tile_Sprite_MeshUV"));
		int gets1 = commbine_n;
		if (gets1 == 0)
		{
			commbine = 0;
			float tempnum1_47 = - 30.0f;
			Vector3 tempv_48 = transform.localPosition;
			tempv_48.y = tempnum1_47;
			transform.localPosition = tempv_48;
			temp_uv.SpriteX = 190;
			temp_uv.SpriteY = 349;
		}
		else if (gets1 == 1)
		{
			commbine = 0;
			float tempnum1_55 = 0.6819438f;
			Vector3 tempv_56 = transform.localPosition;
			tempv_56.y = tempnum1_55;
			transform.localPosition = tempv_56;
			temp_uv.SpriteX = 190;
			temp_uv.SpriteY = 349;
		}
		else if (gets1 == 2)
		{
			commbine = 1;
			float tempnum1_67 = 0.6819438f;
			Vector3 tempv_68 = transform.localPosition;
			tempv_68.y = tempnum1_67;
			transform.localPosition = tempv_68;
			temp_uv.SpriteX = 154;
			temp_uv.SpriteY = 349;
		}
		temp_uv.set_mesh_uv();
	}
	public virtual void  Main()
	{
	}
}
