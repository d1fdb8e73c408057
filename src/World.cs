/*
 * Holds a width by height grid of tiles and lays out rooms by recursive division. Generate first
 * makes the outer rows and columns solid, then seeds the random generator and calls GenerateRoom
 * on the inner region. GenerateRoom splits a region with a full wall that holds one door,
 * alternating vertical and horizontal cuts, and recurses into both halves until they are too
 * small.
 */
using System;
using UnityEngine;

public class World
{
    #region Private
    private Tile[,] tiles;
    private int width;
    private int height;
    #endregion
    #region Public
    public int Width
    {
        get
        {
            return this.width;
        }
    }
    public int Height
    {
        get
        {
            return this.height;
        }
    }
    #endregion
    #region Constructor
    public World(int width, int height)
    {
        this.width = width;
        this.height = height;
        // Every cell gets a Tile at once, so GetTileAt never returns null for in-range indices.
        this.tiles = new Tile[width, height];
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                this.tiles[i, j] = new Tile(this, i, j);
            }
        }
        Debug.Log("World created (" + width + " x " + height + " tiles)");
    }
    #endregion
    #region Methods
    public Tile GetTileAt(int x, int y)
    {
        return this.tiles[x, y];
    }
    public void Generate()
    {
        for (int i = 0; i < width; i++)
        {
            tiles[i, 0].TopWall = Tile.WallType.Solid;
            tiles[i, height - 1].TopWall = Tile.WallType.Solid;
        }
        for (int j = 0; j < height; j++)
        {
            tiles[0, j].RightWall = Tile.WallType.Solid;
            tiles[width - 1, j].RightWall = Tile.WallType.Solid;
        }
        // Seeding from the current millisecond allows only 1000 distinct layouts.
        UnityEngine.Random.seed = DateTime.Now.Millisecond;
        // The rooms are cut inside the frame: columns 0..width-2 and rows 1..height-1.
        GenerateRoom(0, width - 1, 1, height, true);
        Debug.Log("World generated");
    }
    private void GenerateRoom(int lowX, int highX, int lowY, int highY, bool direction)
    {
        // Cuts vertically when the region is at least 7 wide and direction is set, otherwise
        // horizontally when it is at least 7 tall, and otherwise stops. For example, lowX 0 and
        // highX 49 give wallX in 2..46.
        if (highX - lowX >= 7 & direction)
        {
            //generate Room up/down

            int wallX = UnityEngine.Random.Range(lowX + 2, highX - 2);
            for (int i = lowY; i < highY + 1 && i < height; i++)
            {
                tiles[wallX, i].RightWall = Tile.WallType.Solid;
            }
            tiles[wallX, UnityEngine.Random.Range(lowY, highY)].RightWall = Tile.WallType.Door;
            GenerateRoom(lowX, wallX, lowY, highY, !direction);
            GenerateRoom(wallX, highX, lowY, highY, !direction);
        }
        else if (highY - lowY >= 7)
        {
            //generate room left/right
            int wallY = UnityEngine.Random.Range(lowY + 2, highY - 2);
            for (int i = lowX; i < highX; i++)
            {
                tiles[i, wallY].TopWall = Tile.WallType.Solid;
            }
            tiles[UnityEngine.Random.Range(lowX, highX), wallY].TopWall = Tile.WallType.Door;
            GenerateRoom(lowX, highX, lowY, wallY, !direction);
            GenerateRoom(lowX, highX, wallY + 1, highY, !direction);
        }
    }
    #endregion
}
