using UnityEngine;

public class DeleteObsticle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removes obstacles that fall below y = -1.
        if(transform.position.y < -1f) 
        {
        Destroy(gameObject);
        }
    }
}
