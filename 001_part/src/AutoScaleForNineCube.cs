using UnityEngine;

/// <summary>
/// A nine-slice background. Nines holds its pieces in Locations order (0 top-left ... 8
/// bottom-right); each piece's position is its corner nearest the top-left, and it reaches +x/+y
/// from there. Move Nines[8], then PrepChange() lines the others up between Nines[0] and Nines[8]
/// and stretches the edges and the centre to fill the gap. Corners keep their size.
/// </summary>
[System.Serializable]
public class AutoScaleForNineCube : MonoBehaviour
{
	public Transform[] Nines;

	public virtual void PrepChange()
	{
		Vector3 first = Nines[0].position;
		Vector3 last = Nines[8].position;
		Vector3 firstSize = Nines[0].renderer.bounds.size;
		// Left, middle, right column x and top, middle, bottom row y.
		float[] colX = { first.x, first.x + firstSize.x, last.x };
		float[] rowY = { first.y, first.y + firstSize.y, last.y };
		for (int i = 0; i < 9; i++)
		{
			int col = i % 3, row = i / 3;
			Transform piece = Nines[i];
			Vector3 size = piece.renderer.bounds.size;
			Vector3 scale = piece.localScale;
			if (col == 1 && size.x > 0)
				scale.x *= Mathf.Max(colX[2] - colX[1], 0) / size.x;
			if (row == 1 && size.y > 0)
				scale.y *= Mathf.Max(rowY[2] - rowY[1], 0) / size.y;
			piece.localScale = scale;
			piece.position = new Vector3(colX[col], rowY[row], piece.position.z);
		}
	}
}
