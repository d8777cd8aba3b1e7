using UnityEngine;

public class ObstaclesMoving : MonoBehaviour
{
    public float speed = 15f;
    private PlayerMovements playermovementscript;
    // Start is called before the first frame update
    void Start()
    {
    playermovementscript = GameObject.Find("Player").GetComponent<PlayerMovements>();
    }

    // Update is called once per frame
    void Update()
    {
        // Movement freezes when the run ends, leaving obstacles where they stopped.
        if (playermovementscript.GameOver == false)
        {
         // Scaling by deltaTime keeps the speed at 15 units per second whatever the frame rate.
         transform.Translate(Vector3.left * speed * Time.deltaTime);   
        }
       
    }
}
