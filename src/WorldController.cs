/*
 * Builds the scene at start by creating and generating a World, then placing a floor plane and a
 * ceiling plane over the grid. It instantiates a wall or door prefab for each tile's top and right
 * edge, and gives each tile an empty GameObject named after its coordinates. Finally it scatters
 * eight pill prefabs at random interior cells.
 */
using System;
using UnityEngine;

public class WorldController : MonoBehaviour
{
    public GameObject wall;
    public GameObject door;
    public GameObject plane;
    public GameObject pills;
    public int worldSizeX = 50;
    public int worldSizeY = 50;
    private World world;

    // Start is called before the first frame update
    void Start()
    {
        world = new World(worldSizeX, worldSizeY);
        world.Generate();

        // Tile centres sit at whole coordinates, so width/2 - 0.5 centres the plane over them: for
        // 50 tiles that is 24.5.
        GameObject floor = Instantiate(plane, new Vector3(world.Width / 2f - 0.5f, 0, world.Height / 2f - 0.5f), Quaternion.identity);
        floor.transform.localScale = new Vector3(world.Width, 0.1f, world.Height);
        GameObject ceiling = Instantiate(plane, new Vector3(world.Width / 2f - 0.5f, 2.4f, world.Height / 2f - 0.5f), Quaternion.identity);
        ceiling.transform.localScale = new Vector3(world.Width, 0.1f, world.Height);
        for (int x = 0; x < world.Width; x++)
        {
            for (int y = 0; y < world.Height; y++)
            {
                GameObject tileObject = new GameObject();
                tileObject.name = "Tile_" + x + "_" + y;
                Tile tile = world.GetTileAt(x, y);
                if (tile.TopWall == Tile.WallType.Solid)
                {
                    // A top edge sits half a unit along +z from the tile centre, while right-edge
                    // pieces go half a unit toward -x and are turned 90 degrees about z.
                    Instantiate(wall, new Vector3(x, 1.2f, y + 0.5f), Quaternion.Euler(-90, 0, 0));
                }
                else if (tile.TopWall == Tile.WallType.Door)
                {
                    Instantiate(door, new Vector3(x, 1.2f, y + 0.5f), Quaternion.Euler(-90, 0, 0));
                }
                if (tile.RightWall == Tile.WallType.Solid)
                {
                    Instantiate(wall, new Vector3(x - 0.5f, 1.2f, y), Quaternion.Euler(-90, 0, 90));
                }
                else if (tile.RightWall == Tile.WallType.Door)
                {
                    Instantiate(door, new Vector3(x - 0.5f, 1.2f, y), Quaternion.Euler(-90, 0, 90));
                }
            }
        }
        UnityEngine.Random.seed = DateTime.Now.Millisecond;
        for (int i = 0; i < 8; i++)
        {
            int x = UnityEngine.Random.Range(2,worldSizeX-2);
            int y = UnityEngine.Random.Range(2,worldSizeY-2);
            Instantiate(pills, new Vector3(x, 1, y), Quaternion.Euler(-90, 0, 0));
        }
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
