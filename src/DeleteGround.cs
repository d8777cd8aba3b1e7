using UnityEngine;

public class DeleteGround : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scenery is removed after sliding past x = -80.
        if(transform.position.x < -80) 
        {
        Destroy(gameObject);
        }
    }
}
