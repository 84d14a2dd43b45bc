/*
 * Fills a tileX by tileY grid under this object with tile instances spaced 0.16 units apart,
 * filled row by row from left to right, with each row placed below the last. Every tile is cloned
 * from GrassTiles[0].
 */
using UnityEngine;

public class GenerateRandomTileMap : MonoBehaviour
{

    public Transform[] DirtTiles_top;
    public Transform[] DirtTiles_topLeft;
    public Transform[] DirtTiles_topRight;
    public Transform[] DirtTiles_center;
    public Transform[] DirtTiles_bottom;
    public Transform[] DirtTiles_bottomLeft;
    public Transform[] DirtTiles_bottomRigth;
    public Transform[] FlowerTiles;
    public Transform[] RockTiles;
    public Transform[] GrassTiles;


    public int tileX;
    public int tileY;


	void Start ()
    {
        generateTileMap();
	}

    enum TileStyle
    {
        DirtTop = 0, 
        DirtTopLeft  , 
        DirtTopRight ,  
        DirtCenter ,
        DirtBottom ,
        DirtBottomLeft ,
        DirtBottomRight ,
        Flowers ,
        Rocks ,
        Grasses ,
        None
    }

    System.Collections.Generic.List<TileStyle> tileStyleList = new System.Collections.Generic.List< TileStyle>();


    void Update ()
    {
	}


    /// <summary>
    /// Index i maps to column i % tileX and row i / tileX. With tileX 4, i 5 lands at (0.16,
    /// -0.16); the first-row branch gives the same result. Instantiation uses a provisional
    /// position that localPosition replaces after parenting.
    /// </summary>
    public void generateTileMap ()
    {
        int count = tileX * tileY;


        for(int i = 0;i<count;i++)
        {
            Vector3 pos;

			if (i > tileX - 1)
			{
				pos = new Vector3 (((i % tileX) * 0.16f),  -((i / tileX)) * 0.16f, 0);
			}
			else
			{
				pos = new Vector3(i * 0.16f,0,0);
			}

			Transform tile = Instantiate(GrassTiles[0], new Vector3(i*0.16f, 0, 0),Quaternion.identity) as Transform;
            tile.parent = transform;
            tile.localPosition = pos;

        }
    }

	/// <summary>
	/// Always returns the first grass tile.
	/// </summary>
	Transform matchedTile ()
	{
		Transform tile = GrassTiles [0];

		return tile;
	}

}
