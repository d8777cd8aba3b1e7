using UnityEngine;

public class BackGround : MonoBehaviour
{
    public GameObject gr;
    private Vector3 newpos = new Vector3(90f,9.5f, 4f);
    public float StartDelay = 2f;
    public float repeat = 3f;
    PlayerMovements playermovementscript;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named "Player" carrying PlayerMovements, or this throws.
        playermovementscript = GameObject.Find("Player").GetComponent<PlayerMovements>();
        // The method name is a string, so renaming MoveBackGround silently stops the spawning.
        InvokeRepeating("MoveBackGround", StartDelay, repeat);
    }

    // Update is called once per frame
    void Update()
    {
          
        
    }

    void MoveBackGround()
    { 
        
        // Spawning stops once the run ends.
        if(playermovementscript.GameOver == false)
        {
        Instantiate(gr, newpos, gr.transform.rotation);
        }


    }
}
