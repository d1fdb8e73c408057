/*
 * Checks player and camera scripts frame by frame: axes move the body along its facing with
 * footsteps unless a wall stops it, the mouse locks the cursor, clamps pitch at ±90 and turns the
 * body, four touched pills end play, and so does a Monster trigger.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void AxesMoveTheBodyAlongItsFacingWithFootstepsUntilAWall()
    {
        Sound footstep = Sounds("footstep")[0];
        PlayerController player = Player(new Vector3(5, 1, 5));
        player.transform.Rotate(Vector3.up * 90);
        Host.SetAxis("Horizontal", 1);
        Host.SetAxis("Vertical", 1);
        Run(1);
        // Turned 90°, forward is +x and right is −z, so one second at 3 units each way takes (5,
        // 1, 5) to (8, 1, 2).
        Assert.Equal("(8.00, 1.00, 2.00)", player.transform.position.ToString());
        Assert.True(footstep.source.isPlaying);

        // A wall just ahead stops the body, and no footsteps play.
        Host.Clear();
        footstep = Sounds("footstep")[0];
        player = Player(new Vector3(5, 1, 5));
        // The wall's near face is at z 5.26 and the body's front at 5.25, so the first forward
        // step overlaps and is undone.
        Box(new Vector3(5, 1.2f, 5.31f), new Vector3(1, 2.4f, 0.1f));
        Host.SetAxis("Vertical", 1);
        Run(2);
        Assert.Equal("(5.00, 1.00, 5.00)", player.transform.position.ToString());
        Assert.False(footstep.source.isPlaying);
    }

    [Fact]
    public void MouseLockedPitchClampedAndBodyTurned()
    {
        CameraController look = Add<CameraController>(new Vector3(5, 1.6f, 5));
        look.playerBody = new GameObject().transform;
        Host.SetAxis("Mouse X", 0.9f);
        Host.SetAxis("Mouse Y", 10);
        Run(1);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(-90, look.transform.eulerAngles.x);
        Assert.Equal(90, look.playerBody.eulerAngles.y, 3);
        Host.SetAxis("Mouse Y", -10);
        Run(1);
        Assert.Equal(90, look.transform.eulerAngles.x);
    }

    [Fact]
    public void TouchedPillsAreTakenAndTheFourthWins()
    {
        Sound pickup = Sounds("pickup")[0];
        PlayerController player = Player(new Vector3(5, 1, 5));
        for (int i = 0; i < 4; i++)
        {
            Box(new Vector3(5, 1, 5), new Vector3(0.3f, 0.3f, 0.3f), true, "Pills");
        }
        Host.Frame(0.02f);
        Assert.DoesNotContain(Host.Objects, o => o.tag == "Pills");
        Assert.Equal(4, player.pillCount);
        Assert.True(pickup.source.isPlaying && Application.isPlaying);
        // Play still runs after the frame that took the fourth pill; the next frame ends it.
        Host.Frame(0.02f);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void TouchingTheMonsterQuits()
    {
        Player(new Vector3(5, 1, 5));
        Box(new Vector3(5.5f, 0.7f, 5), new Vector3(0.6f, 1.4f, 0.6f), true, "Monster");
        Host.Frame(0.02f);
        Assert.False(Application.isPlaying);
    }
}
