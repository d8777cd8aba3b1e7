/*
 * Drives the game through Program.Command exactly as typed lines would, then checks jumping,
 * obstacles, scenery, the crash, restart and exit through the player's fields, the named copies
 * and the music and restart components. xUnit builds a new instance for each test, so each test
 * starts from a scene 0 that the constructor has just rebuilt. Time.time is not reset between
 * tests.
 */
using UnityEngine;
using Xunit;
using static Program;

// The engine's state is static: one class, so the tests run one after another.
public class Tests
{
    /// <summary>
    /// Empty input makes Run build the scene and return at once.
    /// </summary>
    public Tests() => Run(TextReader.Null);

    /// <summary>
    /// Looked up on each use, because a restart may give the scene a new Player.
    /// </summary>
    static PlayerMovements Player => GameObject.Find("Player").GetComponent<PlayerMovements>();

    static void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            Command(command);
        }
    }

    // Space in every frame: the player jumps as soon as it lands, over every obstacle.
    static void KeepJumping(float seconds) => Play(Enumerable.Repeat("jump", (int)(seconds / Time.deltaTime)).ToArray());

    [Fact]
    public void SpaceJumpsFromTheGroundOnly()
    {
        // "0.1" is 5 frames on the ground. The second jump is pressed while airborne, and the
        // range check allows only one jump's worth of upward speed.
        Play("0.1", "jump", "jump");
        Assert.False(Player.OnGround);
        Assert.False(Player.dirtParticle.isPlaying);
        Assert.InRange(Player.GetComponent<Rigidbody>().velocity.y, 1, Player.JumpForce);
        // "3.1" is 155 frames, long enough to land.
        Play("3.1");
        Assert.True(Player.OnGround);
        Assert.True(Player.dirtParticle.isPlaying);
    }

    [Fact]
    public void ObstacleEndsTheRun()
    {
        // 200 frames without a jump reach the first obstacle. The jump pressed after the crash
        // must leave the player on the ground.
        Play("4", "jump");
        Assert.True(Player.GameOver);
        Assert.True(Player.player_smoke.isPlaying);
        Assert.True(Player.OnGround);
    }

    [Fact]
    public void ObstaclesComeSlideFallAndStop()
    {
        Play("2", "jump");
        var first = Copies("Obstacle").Single();
        Assert.Equal(23, first.transform.position.x);
        KeepJumping(1);
        // 15 units in 50 frames, or 0.3 per frame.
        Assert.Equal(8, first.transform.position.x, 2);
        KeepJumping(4);
        Assert.Equal(2, Copies("Obstacle").Length);
        Assert.DoesNotContain(first, Copies("Obstacle"));
        // After the crash, the remaining copies must hold still for 150 frames.
        Play("3");
        var stopped = Copies("Obstacle").Select(o => o.transform.position).ToArray();
        Play("3");
        Assert.Equal(stopped, Copies("Obstacle").Select(o => o.transform.position));
    }

    [Fact]
    public void SceneryComesSlidesAndGoes()
    {
        KeepJumping(2.02f);
        var first = Copies("Scenery").Single();
        Assert.Equal(new Vector3(90, 9.5f, 4), first.transform.position);
        KeepJumping(3);
        Assert.Equal(2, Copies("Scenery").Length);
        // 45 units in 150 frames, the same 0.3 per frame as the obstacles.
        Assert.Equal(45, first.transform.position.x, 2);
        KeepJumping(8.5f);
        Assert.DoesNotContain(first, Copies("Scenery"));
    }

    [Fact]
    public void CrashMutesTheMusic()
    {
        var music = GameObject.Find("Music").GetComponent<AudioSource>();
        Play("3");
        Assert.False(music.mute);
        Play("1");
        Assert.True(music.mute);
    }

    [Fact]
    public void RestartWorksAfterTheCrashOnly()
    {
        var player = Player;
        // One frame in, the button is still disabled, so the restart is ignored and the player
        // stays the same object.
        Play("0.02", "restart");
        Assert.Same(player, Player);
        Play("4");
        // Physics.gravity is a static field that loading a scene leaves as it is, so comparing it
        // across the restart shows whether the restart changed it.
        var gravity = Physics.gravity;
        Play("restart", "0.02");
        Assert.False(Player.GameOver);
        Assert.Empty(Copies("Obstacle"));
        Assert.Equal(gravity, Physics.gravity);
        Assert.Equal(-9.81f * Player.GravityMov, gravity.y, 3);
    }

    [Fact]
    public void ExitStopsTheLoop()
    {
        var time = Time.time;
        // Exit sets the quit flag, so Run stops before reading "1" and no frame runs.
        Run(new StringReader("exit\n1\n"));
        Assert.Equal(time, Time.time);
    }
}
