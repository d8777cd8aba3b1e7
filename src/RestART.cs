using UnityEngine;


public class RestART : MonoBehaviour
{
   public Behaviour restart;
   private PlayerMovements playermovementscript;
    // Start is called before the first frame update
    void Start()
    {
        playermovementscript = GameObject.Find("Player").GetComponent<PlayerMovements>();
    }

    // Update is called once per frame
    void Update()
    {
        // Polled each frame, so the restart option appears within a frame of the crash.
        if (playermovementscript.GameOver == false)
        {
            restart.enabled = false;

        }

         else if (playermovementscript.GameOver == true)
        {
            restart.enabled = true;

        }
        
    }
}
