/*
 * Checks generated levels: eight 50 by 50 worlds are walked across their edges that aren't Solid
 * to prove the Solid frame is closed and everything inside it connected, and a WorldController's
 * Start is checked against its own world for floor and ceiling planes, a Solid or Door copy at
 * each edge that isn't Empty, and eight pills away from the border.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void EveryTileInsideTheSolidFrameCanBeReached()
    {
        for (int run = 0; run < 8; run++)
        {
            World world = new World(50, 50);
            world.Generate();
            int w = world.Width, h = world.Height;
            bool[,] reached = new bool[w, h];
            // A walk over the edges that aren't Solid, from a tile inside the frame.
            void Visit(int x, int y)
            {
                // The walk has no bounds check of its own: only the Solid frame keeps it inside
                // the grid.
                if (!reached[x, y])
                {
                    reached[x, y] = true;
                    if (world.GetTileAt(x, y).TopWall != Tile.WallType.Solid) Visit(x, y + 1);
                    if (world.GetTileAt(x, y).RightWall != Tile.WallType.Solid) Visit(x - 1, y);
                    if (world.GetTileAt(x, y - 1).TopWall != Tile.WallType.Solid) Visit(x, y - 1);
                    if (world.GetTileAt(x + 1, y).RightWall != Tile.WallType.Solid) Visit(x + 1, y);
                }
            }
            // Starts at (0, 1), a corner tile inside the frame, which holds tiles with x below
            // Width − 1 and y above 0.
            Visit(0, 1);
            // Every tile inside the frame is reached, and none outside it, so the frame is closed.
            Assert.All(Enumerable.Range(0, w * h), i => Assert.Equal(i / h < w - 1 && i % h > 0, reached[i / h, i % h]));
            System.Threading.Thread.Sleep(3);
        }
    }

    [Fact]
    public void StartLaysFloorCeilingWallsDoorsAndEightPills()
    {
        WorldController level = Add<WorldController>(new Vector3());
        // Tagging the wall prefab Solid makes each copy's tag match the WallType name in the
        // expected list.
        level.wall = Prefab("Solid");
        level.door = Prefab("Door");
        level.plane = Prefab("Plane");
        level.pills = Prefab("Pills");
        Host.Frame(0.02f);

        Assert.Equal(new[] { "(24.50, 0.00, 24.50) (50.00, 0.10, 50.00)", "(24.50, 2.40, 24.50) (50.00, 0.10, 50.00)" }, Tagged("Plane").Select(p => p.transform.position + " " + p.transform.localScale));

        // Reads the private world field so the expected edges come from the very layout Start
        // used.
        World world = (World)typeof(WorldController).GetField("world", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(level);
        List<string> expected = new List<string>();
        for (int i = 0; i < 2500; i++)
        {
            Tile tile = world.GetTileAt(i / 50, i % 50);
            // Tile i = 51 is (1, 1): its top edge is expected at (1, 1.2, 1.5) and its right edge
            // at (0.5, 1.2, 1), halfway up to the ceiling at 2.4.
            expected.Add(tile.TopWall + " " + new Vector3(i / 50, 1.2f, i % 50 + 0.5f));
            expected.Add(tile.RightWall + " " + new Vector3(i / 50 - 0.5f, 1.2f, i % 50));
        }
        // Both sides are sorted, so the order in which Start lays the copies doesn't matter.
        Assert.Equal(expected.Where(e => !e.StartsWith("Empty")).OrderBy(e => e), Tagged("Solid").Concat(Tagged("Door")).Select(e => e.tag + " " + e.transform.position).OrderBy(e => e));

        Assert.Equal(8, Tagged("Pills").Count(p => p.transform.position.x is >= 2 and < 48 && p.transform.position.z is >= 2 and < 48));
    }

    /// <summary>
    /// Taken out of the scene so Tagged doesn't count it, while Instantiate can still copy it.
    /// </summary>
    private static GameObject Prefab(string tag)
    {
        GameObject prefab = new GameObject { tag = tag };
        Object.Destroy(prefab);
        return prefab;
    }

    private static GameObject[] Tagged(string tag) => Host.Objects.Where(o => o.tag == tag).ToArray();
}
