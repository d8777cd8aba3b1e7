// Does the engine's part: builds scene 0 in code and plays it frame by frame from typed commands.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// The Restart object's plain Behaviour. Its enabled flag gates the restart command and is
    /// printed in the status line. Each scene build replaces it.
    /// </summary>
    static Behaviour restartButton;
    /// <summary>
    /// Entries are never removed. Behaviours from a rebuilt scene or a new copy are new instances,
    /// so each still gets its own Start.
    /// </summary>
    static HashSet<MonoBehaviour> started = new();
    /// <summary>
    /// The pairs that touched in the previous frame.
    /// </summary>
    static HashSet<(Rigidbody, GameObject)> contacts = new();

    static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        Time.deltaTime = 0.02f;
        // Reset on every Run, so a quit from an earlier run does not stop this one.
        Application.quit = false;
        SceneManager.scenes[0] = BuildScene;
        SceneManager.LoadScene(0);
        // The quit flag is checked before each read, so no line after a quitting command is read.
        for (string line; !Application.quit && (line = input.ReadLine()) != null; )
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        // Space counts as held only during the single frame of a jump line. Every other command
        // clears it, so numeric runs play with no key held.
        Input.pressed = line == "jump" ? KeyCode.Space : null;
        if (Input.pressed != null)
        {
            Frame();
        }
        else if (line == "restart" && restartButton.enabled)
        {
            // While the button is disabled, "restart" skips this branch, fails to parse as a
            // number and only prints the status line.
            restartButton.GetComponent<ReastartScene>().ReStart();
        }
        else if (line == "exit")
        {
            GameObject.Find("Exit").GetComponent<Exit>().ExitGame();
        }
        else if (double.TryParse(line, out var seconds))
        {
            // Rounded to the nearest whole frame: "3.1" gives 155 frames and "0.02" gives one.
            // Zero or a negative number gives none.
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }
        var movements = GameObject.Find("Player").GetComponent<PlayerMovements>();
        // Printed after every command, unknown ones included.
        Console.WriteLine($"t={Time.time:F2} y={movements.transform.position.y:F2} onGround={movements.OnGround} gameOver={movements.GameOver} obstacles={Copies("Obstacle").Length} scenery={Copies("Scenery").Length} muted={GameObject.Find("Music").GetComponent<AudioSource>().mute} restart={restartButton.enabled}");
    }

    /// <summary>
    /// Instantiate names each copy after its original plus "(Clone)", so the templates are never
    /// counted.
    /// </summary>
    public static GameObject[] Copies(string name) => SceneManager.objects.Where(o => o.name == name + "(Clone)").ToArray();

    static void BuildScene()
    {
        var player = new GameObject("Player", typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(PlayerMovements)).GetComponent<PlayerMovements>();
        player.dirtParticle = new GameObject("Dirt", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        player.player_smoke = new GameObject("Smoke", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        player.JumpSound = new AudioClip { name = "Jump" };
        player.CrashSound = new AudioClip { name = "Crash" };
        // Holds up rigid bodies from its position rightwards.
        new GameObject("Ground") { tag = "Ground" }.transform.position = new(-30, 0, 0);
        var spawnManager = new GameObject("Spawn Manager", typeof(Obstacles), typeof(BackGround));
        // Copies inherit the Obstacle tag that the collision test looks for, and their Rigidbody
        // makes them fall and rest on the ground.
        spawnManager.GetComponent<Obstacles>().Obstacle = new GameObject("Obstacle", typeof(Rigidbody), typeof(ObstaclesMoving), typeof(DeleteObsticle)) { tag = "Obstacle" };
        // Without a Rigidbody or tag, Scenery copies are never moved by physics or reported as
        // touching.
        spawnManager.GetComponent<BackGround>().gr = new GameObject("Scenery", typeof(ObstaclesMoving), typeof(DeleteGround));
        // Templates: only their copies play.
        SceneManager.objects.RemoveAll(o => o.name is "Obstacle" or "Scenery");
        new GameObject("Music", typeof(AudioSource), typeof(StopMusic));
        // Behaviour is not a MonoBehaviour, so Frame never calls into it. Only its enabled flag
        // matters.
        restartButton = new GameObject("Restart", typeof(Behaviour), typeof(ReastartScene)).GetComponent<Behaviour>();
        new GameObject("Canvas", typeof(RestART)).GetComponent<RestART>().restart = restartButton;
        new GameObject("Exit", typeof(Exit));
    }

    static void Frame()
    {
        Time.time += Time.deltaTime;
        // Objects made during this frame first play in the next one. Objects destroyed during it
        // still finish this frame's updates and physics.
        var scene = SceneManager.objects.ToArray();
        var behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>());
        // Add is true only the first time, so Start runs once per instance, before its invokes and
        // Update, whether or not the behaviour is enabled.
        foreach (var b in behaviours.Where(started.Add))
        {
            Call(b, "Start");
        }
        foreach (var b in behaviours)
        {
            for (int i = 0; i < b.invokes.Count; i++)
            {
                var (method, next, rate) = b.invokes[i];
                // The half-step margin absorbs float drift in the summed clock. An invoke set in
                // Start with no delay has next equal to Time.time, so it fires in the same frame.
                // Each entry fires at most once per frame.
                if (next < Time.time + Time.deltaTime / 2)
                {
                    b.invokes[i] = (method, next + rate, rate);
                    Call(b, method);
                }
            }
        }
        foreach (var b in behaviours.Where(b => b.enabled))
        {
            Call(b, "Update");
        }
        var touching = new HashSet<(Rigidbody, GameObject)>();
        foreach (var body in scene.SelectMany(o => o.components.OfType<Rigidbody>()))
        {
            var t = body.transform;
            // Velocity is updated before position: a body at rest drops 0.1962 × 0.02 ≈ 0.0039
            // units in its first frame.
            body.velocity += Physics.gravity * Time.deltaTime;
            t.position += body.velocity * Time.deltaTime;
            foreach (var other in scene.Where(o => o != body.gameObject))
            {
                var d = t.position + other.transform.position * -1;
                // A body at or right of the ground's x and at or below its y is held, at any
                // depth. For the player at the origin, d = (30, 0, 0), so it is held.
                var held = other.CompareTag("Ground") && d.x >= 0 && d.y <= 0;
                if (held)
                {
                    // The ground is at y 0, so d.y equals the body's y and the body ends at
                    // exactly 0 and stops, including its x speed.
                    t.position.y -= d.y;
                    body.velocity = default;
                }
                // Obstacle contact is a box of half-size 1 on x and y. The z axis is ignored.
                if (held || other.CompareTag("Obstacle") && Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1)
                {
                    touching.Add((body, other));
                }
            }
        }
        // Only pairs that were not touching last frame fire, so a resting body gets one call per
        // landing.
        foreach (var (body, other) in touching.Except(contacts))
        {
            foreach (var b in body.gameObject.components.OfType<MonoBehaviour>())
            {
                Call(b, "OnCollisionEnter", new Collision { gameObject = other });
            }
        }
        contacts = touching;
    }

    // The engine calls these by name, even where they are private.
    static void Call(MonoBehaviour b, string method, params object[] args) =>
        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
}
