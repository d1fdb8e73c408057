/*
 * Follows one monster under a fixed random seed: the first frame puts it in a square near the
 * origin facing the player, it stays at x 15 for 5.9 s and then moves toward the player, and once
 * the player is hidden it walks to the last seen point and later moves away from there.
 */
using UnityEngine;
using Xunit;

public class MonsterTests : SceneTest
{
    [Fact]
    public void TeleportsNearChasesOnSightWalksToTheLastSeenPointThenTeleports()
    {
        GameObject player = Player(new Vector3(5, 1, 5)).gameObject;
        MonsterController monster = Add<MonsterController>(new Vector3());
        monster.player = player;
        UnityEngine.Random.seed = 3;
        Host.Frame(0.02f);
        Vector3 at = monster.transform.position;
        Assert.True(at.x is >= 2 and < 27 && at.z is >= 2 and < 27 && at.y == 0.7f);
        Vector3 toPlayer = new Vector3(5, 0.7f, 5) - at;
        Assert.Equal(-90, monster.transform.eulerAngles.x);
        Assert.Equal(System.Math.Atan2(toPlayer.x, toPlayer.z) * 180 / System.Math.PI, monster.transform.eulerAngles.y, 3);

        monster.transform.position = new Vector3(15, 0.7f, 5);
        // The wall spans x 0 to 20 at z 8: it leaves the line at z 5 between monster and player
        // open, but cuts the line to the player's later place at (5, 1, 12).
        Box(new Vector3(10, 1.2f, 8), new Vector3(20, 2.4f, 0.1f));
        Run(5.9f);
        Assert.Equal(15, monster.transform.position.x);
        Run(1.1f);
        Assert.InRange(monster.transform.position.x, 12, 13.5f);
        // Hidden: it walks to the last seen point, gives up there, and teleports 30 s later.
        player.transform.position = new Vector3(5, 1, 12);
        Run(30);
        Vector3 stop = monster.transform.position;
        Assert.InRange(Vector3.Distance(stop, new Vector3(5, 0.7f, 5)), 0, 0.1f);
        Run(5);
        Assert.NotEqual(stop, monster.transform.position);
    }
}
