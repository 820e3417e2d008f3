/*
 * Runs a scene through the Play base class and checks world behaviour: the key and door sending
 * the player to a portal, waypoint platforms, falling ground, the jump pad, the dead zone,
 * particle and destroyer cleanup, parallax and audio. Each test places objects with Place,
 * advances with Run steps, then reads positions, components or whether objects still exist.
 * Existence checks use UnityEngine.Object's bool conversion, which turns false once an object is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
    /// <summary>
    /// X and Y read the world position of whatever O returns for the name.
    /// </summary>
    static float X(string name) => O(name).transform.position.x;
    static float Y(string name) => O(name).transform.position.y;

    [Fact]
    public void W1_KeyOpensDoorToPortal()
    {
        Place("Player", 31, 0.5f);
        Run("wait 30");
        // With the player at 31, the key must settle between 29.5 and 30.5.
        Assert.InRange(X("Key"), 29.5f, 30.5f);
        Place("Player", 35, 0.5f);
        Run("wait 40");
        Assert.Equal(35, X("Key"), 0.5f);
        Run("E", "wait 45");
        // With the key held, E at the door leaves the player in place for 45 waits, and 10 waits
        // later the player is at -2.
        Assert.Equal(35, X("Player"), 0.01f);
        Run("wait 10");
        Assert.Equal(-2, X("Player"), 0.01f);
    }

    [Fact]
    public void W1_DoorNeedsKeyAndPlayerAtIt()
    {
        Place("Player", 35, 0.5f);
        // Without the key, E at the door must not move the player.
        Run("wait 2", "E", "wait 60");
        Assert.Equal(35, X("Player"), 0.01f);
        Place("Player", 31, 0.5f);
        Run("wait 5");
        Place("Player", 35, 0.5f);
        Run("wait 5");
        Place("Player", 25, 0.5f);
        // The key is picked up at 31 and carried to 35, but E pressed at 25 must still leave the
        // player there.
        Run("wait 5", "E", "wait 60");
        Assert.Equal(25, X("Player"), 0.01f);
    }

    [Fact]
    public void W2_PlatformsLoopThroughWaypoints()
    {
        Run("wait 1");
        // A gap of 0.199 to 0.4 puts MovingPlatform between -20.4 and -20.199, while PlatformS
        // must be at -20.08.
        Assert.InRange(-20 - X("MovingPlatform"), 0.199f, 0.4f);
        Assert.Equal(-20 - 0.04f * 2, X("PlatformS"), 0.001f);
        var seen = new List<(float, float)>();
        for (int i = 0; i < 400; i++)
        {
            Run("wait 1");
            seen.Add((X("MovingPlatform"), X("PlatformS")));
        }
        // Exact equality only passes if the platforms stop on -24 and -16, and two hits at -24
        // show a return.
        Assert.True(seen.FindAll(s => s.Item1 == -24).Count >= 2 && seen.Exists(s => s.Item1 == -16));
        Assert.True(seen.Exists(s => s.Item2 == -24) && seen.Exists(s => s.Item2 == -16) && seen[399].Item2 < -17);
    }

    [Fact]
    public void W3_FallingGroundDropsThenGoes()
    {
        Place("Player", 90, 0.5f);
        Run("wait 2");
        Assert.Equal(-0.5f, Y("FallingGround"), 0.001f);
        Run("wait 10");
        // After standing still at -0.5, the ground sinks below -0.6, survives 110 more waits, then
        // is destroyed.
        Assert.True(Y("FallingGround") < -0.6f);
        Run("wait 110");
        Assert.True(O("FallingGround"));
        Run("wait 15");
        Assert.False(O("FallingGround"));
    }

    [Fact]
    public void W3_OnlyThePlayerDropsIt()
    {
        Place("Box", 90, 0.5f);
        Run("wait 150");
        Assert.True(O("FallingGround"));
        // A box on it leaves the ground at -0.5 after 150 waits.
        Assert.Equal(-0.5f, Y("FallingGround"), 0.001f);
    }

    [Fact]
    public void W4_JumpPadThrowsPlayerUp()
    {
        Place("Player", -11, 0.5f);
        Run("wait 2");
        Assert.InRange(C<Rigidbody2D>("Player").velocity.y, 50, 55);
        Run("wait 20");
        Assert.True(Y("Player") > 15);
        float low = Y("Player");
        for (int i = 0; i < 100; i++)
        {
            Run("wait 1");
            low = Mathf.Min(low, Y("Player"));
        }
        // The lowest height over 100 samples must be back at the starting 0.5.
        Assert.Equal(0.5f, low, 0.01f);
    }

    [Fact]
    public void W5_DeadZoneKillsPlayer()
    {
        Place("Insect", 100, -5);
        Run("wait 60");
        // The insect in the zone is not the player, so the player survives.
        Assert.True(O("Player"));
        Place("Player", 100, -5);
        Run("wait 60");
        Assert.False(O("Player"));
        Assert.Contains("windows: GameOver", Commands.Render());
    }

    [Fact]
    public void W6_ParticlesAndDestroyerGo()
    {
        Run("X", "X", "X", "X", "X");
        GameObject spark = Object.Instantiate(Object.FindObjectOfType<ParticleController>().gameObject);
        spark.SendMessage("FinishAnim");
        Run("wait 1");
        // Only the clone sent FinishAnim is destroyed, and the original goes 10 waits later.
        Assert.False(spark);
        Assert.True(Object.FindObjectOfType<ParticleController>());
        Run("wait 10");
        Assert.False(Object.FindObjectOfType<ParticleController>());
        Assert.True(Object.FindObjectOfType<Destroyer>());
        Run("wait 40");
        Assert.False(Object.FindObjectOfType<Destroyer>());
    }

    [Fact]
    public void W7_ParallaxFollowsCameraByDepth()
    {
        Run("D 40", "wait 2");
        float near = X("Background1");
        Assert.InRange(near, 0.6f, 0.7f);
        Assert.Equal(2 * near, X("Background2"), 0.01f);
        Run("wait 20");
        Assert.Equal(near, X("Background1"));
    }

    [Fact]
    public void W8_MusicLoopsAndSoundsGo()
    {
        AudioSource music = C<AudioSource>("Audio");
        Assert.Equal("Music1", music.clip.name);
        Run("wait 110");
        Assert.Equal("Music2", music.clip.name);
        Run("wait 150");
        Assert.Equal("Music1", music.clip.name);
        // A clip of 22050 samples at 44100 Hz lasts 0.5 s, so its source survives 24 waits and is
        // gone 2 later.
        AudioClip clip = AudioClip.Create("Hit", 22050, 1, 44100, false);
        AudioSource sound = AudioManager.Instance.PlaySong(clip, new Vector3(3, 4, 0));
        Assert.True(sound.isPlaying);
        Assert.Equal(new Vector3(3, 4, 0), sound.transform.position);
        Run("wait 24");
        Assert.True(sound);
        Run("wait 2");
        Assert.False(sound);
    }
}
