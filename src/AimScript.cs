using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps its own z, so only x and y follow the pointer in world space.
/// </summary>
public class AimScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       

        //moving the aim controller with mouse
        transform.position = new Vector3(
            Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
            Camera.main.ScreenToWorldPoint(Input.mousePosition).y,
        transform.position.z);
        
    }

}
