using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelLoad : MonoBehaviour
{
    public GameObject[] Locks;

    public bool wait;
   
    void Start()
    {  
        if (!PlayerPrefs.HasKey("LS"))
        {
            PlayerPrefs.SetInt("LS", 0);
        }

        if (!PlayerPrefs.HasKey("OL"))
        {
            PlayerPrefs.SetInt("OL", 0);
        }

        int lock_no = PlayerPrefs.GetInt("OL");
        
        // The loop is inclusive, so an OL of 0 still unlocks the first level; an OL past the last
        // level, once the last one is finished, unlocks them all.
        for (int i = 0; i <= lock_no && i < Locks.Length; i++)
        {
            Locks[i].SetActive(false);
        }



    }

    // Update is called once per frame
    void Update()
    {
  
    }

    public void DialogBox(int id)
    {
       
    }

    


    public void LevelSelction(int id)
    {

        print("Clicked :" + id);

        // GameManager.Next increments this key to advance.
        PlayerPrefs.SetInt("LS", id);
        print("level selected LS " + PlayerPrefs.GetInt("LS"));

        LoadingScreenControl.load.LoadScreenExample(1);


    }
}
