/*
 * Ends the running application when ExitGame is called; the editor ignores it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Exit : MonoBehaviour
{
     public void ExitGame()
     {
    Application.Quit();
     }
}
