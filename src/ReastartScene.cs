/*
 * Loads the scene at build index 0 whenever ReStart is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReastartScene : MonoBehaviour
{
    public void ReStart()
    {
        SceneManager.LoadScene(0);
    }
}
