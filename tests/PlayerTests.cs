/*
 * Xunit facts for the player scene, driven through Example's static helpers. The constructor calls
 * Scene, and xunit builds a new instance for each fact, so every fact gets fresh player, camera
 * and pivot objects; Time.frameCount and the Cursor fields are not reset. Several facts first call
 * Stay(0, 1) to give the player flat ground before sending input.
 */
using UnityEngine;
using Xunit;
using static Example;

public class PlayerTests
{
    public PlayerTests() => Scene();

    [Fact]
    public void StartUpTakesInputUntilOnDisable()
    {
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        Stay(0, 1);
        player.SendMessage("OnDisable");
        Assert.Equal(default, Frame(new(0, 1)));
    }

    [Fact]
    public void WalksAndSprints()
    {
        Stay(0, 1);
        // 5 is moveSpeed; sprinting multiplies it by 2.
        Assert.Equal(5, Frame(new(0, 1)).Z);
        Assert.Equal(1, player.GetComponent<Animator>().GetFloat("Speed"));
        Assert.Equal(10, Frame(new(0, 1), sprint: true).Z);
    }

    [Fact]
    public void LookTurnsAndClampsPitch()
    {
        Stay(0, 1);
        Frame(look: new(1, -30));
        Assert.Equal(60, pivot.transform.localEulerAngles.X, 3);
        // The look (1, -30) is still set, so this Update turns another 90 degrees; the -5 below
        // reflects 180 degrees in all.
        player.SendMessage("Update");
        Frame(look: new(0, -20));
        Assert.Equal(70, pivot.transform.localEulerAngles.X);
        Assert.Equal(-5, Frame(new(0, 1), new(0, 10)).Z, 3);
        Assert.Equal(50, pivot.transform.localEulerAngles.X, 3);
    }

    [Fact]
    public void JumpsAndWalksOnlyOnGround()
    {
        Stay(1, 0);
        Assert.Equal(default, Frame(new(0, 1), jump: true));
        Stay(0, 1);
        // Releases jump so that the next press is new on its own frame.
        Frame();
        var jumped = Frame(jump: true);
        Assert.Equal(7, jumped.Y);
        player.SendMessage("OnCollisionExit", new Collision([]));
        Assert.Equal(jumped, Frame(new(0, 1)));
    }

    [Fact]
    public void StopsDeadAfterATrigger()
    {
        Stay(0, 1);
        player.SendMessage("OnTriggerEnter", new Collider());
        Assert.Equal(7, Frame(jump: true).Y);
        player.SendMessage("OnTriggerEnter", new Collider());
        Assert.Equal(default, Frame());
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        player.transform.position = new(1, 2, 3);
        Frame();
        Assert.Equal(player.transform.position, camera.transform.position);
    }
}
