/*
 * Loads the build's scene at index 1 when Load is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarSelection : MonoBehaviour
{
    public void Load()
    {
        
        SceneManager.LoadScene(1);
    }
}
