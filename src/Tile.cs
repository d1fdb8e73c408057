/*
 * A grid cell that records what stands on two of its edges, top and right: empty, solid or a door.
 * It also keeps the world and coordinates it was created with.
 */
using UnityEngine;

public class Tile
{
    #region Private
    /// <summary>
    /// Empty is the default value, so a new tile has no walls until one is set.
    /// </summary>
    public enum WallType
    {
        Empty,
        Solid,
        Door
    }
    private Tile.WallType topWall;
    private Tile.WallType rightWall;
    private World world;
    private int x;
    private int y;
    #endregion
    #region Public

    public Tile.WallType TopWall
    {
        get
        {
            return this.topWall;
        }

        set
        {
            this.topWall = value;
        }
    }

    public Tile.WallType RightWall
    {
        get
        {
            return this.rightWall;
        }

        set
        {
            this.rightWall = value;
        }
    }
    #endregion
    #region Constructor
    public Tile(World world, int x, int y)
    {
        this.world = world;
        this.x = x;
        this.y = y;
    }
    #endregion
}
