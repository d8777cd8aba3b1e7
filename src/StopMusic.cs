using UnityEngine;

public class StopMusic : MonoBehaviour
{
    AudioSource music;
    private PlayerMovements playermovementscript;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on this object.
        music = GetComponent<AudioSource>();
        playermovementscript = GameObject.Find("Player").GetComponent<PlayerMovements>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playermovementscript.GameOver == true)
        {
            // Mutes the music instead of stopping it, so playback continues silently.
            music.mute = true;

        }
    }
}
