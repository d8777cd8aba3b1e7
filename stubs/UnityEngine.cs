// A plain stand-in for the game engine that loads the scripts: only what they call.
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion { }
public enum KeyCode { Space }
public enum ForceMode { Impulse }

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        foreach (var component in original.components.Skip(1))
        {
            var part = (Component)component.MemberwiseClone();
            part.gameObject = copy;
            copy.components.Add(part);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Removes the object from the scene at once, unlike Unity, which destroys it after the current
    /// Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => SceneManager.objects.Remove(obj);
}

public class GameObject : Object
{
    public string tag;
    public List<Component> components = new();
    public Transform transform => (Transform)components[0];

    public GameObject(string name, params Type[] types)
    {
        this.name = name;
        foreach (var type in types.Prepend(typeof(Transform)))
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
        }
        SceneManager.objects.Add(this);
    }

    public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    // No screen or speakers: what would be seen or heard is printed.
    protected void Show(string what) => Console.WriteLine(gameObject.name + " " + what);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    // The loop calls each by name when due.
    public List<(string method, float next, float rate)> invokes = new();
    public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public void Translate(Vector3 translation) => position += translation;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (1 / mass);
}

public class Collision
{
    public GameObject gameObject;
}

public class Animator : Component
{
    public void SetTrigger(string name) => Show("animation " + name);
    public void SetBool(string name, bool value) => Show($"animation {name} {value}");
    public void SetInteger(string name, int value) => Show($"animation {name} {value}");
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public bool mute;
    public void PlayOneShot(AudioClip clip, float volumeScale) => Show("sound " + clip.name);
}

public class ParticleSystem : Component
{
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
        Show("Play");
    }

    public void Stop()
    {
        isPlaying = false;
        Show("Stop");
    }
}

public static class Physics
{
    public static Vector3 gravity = new(0, -9.81f, 0);
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Input
{
    public static KeyCode? pressed;
    public static bool GetKeyDown(KeyCode key) => pressed == key;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}
