using UnityEngine;

public class Obstacles : MonoBehaviour
{
    public GameObject Obstacle;
    private Vector3 SpawnPos = new Vector3(23f, 0f, 0);
    private float startDelay = 2f;
    private float repeatRate = 2f;
    private PlayerMovements playermovementscript;

    // Start is called before the first frame update
    void Start()
    {
      // Requires an object named "Player" with PlayerMovements.
      playermovementscript = GameObject.Find("Player").GetComponent<PlayerMovements>();
       // The method is looked up by name; renaming MoveObstacle breaks spawning.
       InvokeRepeating("MoveObstacle", startDelay, repeatRate);
    }

    // Update is called once per frame
    void Update()
    {
  
    }

     void MoveObstacle()
    {
         if(playermovementscript.GameOver == false)
         {
        // Each copy starts at x = 23, one every 2 seconds after a 2 second delay.
        Instantiate(Obstacle, SpawnPos, Obstacle.transform.rotation);
         }
    }
}
