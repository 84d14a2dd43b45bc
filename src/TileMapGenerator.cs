/*
 * Arranges its child objects into rows of tileX tiles spaced 0.16 units apart, filling left to
 * right and then downward. It does so in the editor as well, at start, when matchTiles is ticked,
 * or whenever the number of children changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TileMapGenerator : MonoBehaviour
{
	public int tileX;
	public int tileY;

	public bool matchTiles;

	private int tileCount;

	void Start ()
	{
		placeTile ();
	}

	void Update ()
	{
		if (matchTiles) {
			placeTile ();
			matchTiles = false;
		}

		if (tileCount != transform.childCount) {
			placeTile ();
		}
	}

	void placeTile ()
	{
		tileCount = transform.childCount;

		for (int i = 0; i < tileCount; i++) {
			Transform ts = transform.GetChild (i);
			if (i > tileX - 1) {

				// Example with tileX 4: child 5 goes to column 1 of row 1, at (0.16, -0.16).
				ts.localPosition = new Vector3 ((i % tileX) * 0.16f, -(i / tileX) * 0.16f, 0);
			} else {

				ts.localPosition = new Vector3 (i * 0.16f, 0, 0);
			}
		}

	}
}
