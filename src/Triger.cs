/*
 * Destroys this object when its trigger meets objects with certain tags and reports outcomes to
 * GameManager.gm. Contact with Ground, Enmy, bullet or Player ends the game and freezes time. A
 * success tag reports success and freezes time. A box tag moves the five wall objects to fixed
 * positions.
 */
using UnityEngine;

public class Triger : MonoBehaviour
{
    private bool ads;
    public GameObject wall;
    public GameObject WALL2;
    public GameObject wall3;
    public GameObject wall4;
    public GameObject wall5;
    private Rigidbody2D rb;
    private int counter;
    private bool coll;
   
    // Start is called before the first frame update
    void Start()
    {
        ads = true;
        rb = GetComponent<Rigidbody2D>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {


        if (col.gameObject.tag == "Ground" || col.gameObject.tag == "Enmy" || col.gameObject.tag == "bullet")
        {
            print("wallsssssssssssssssssss");

            Destroy(gameObject);
            GameManager.gm.GameOver();

            // A timeScale of 0 halts physics and any motion scaled by Time.deltaTime.
            Time.timeScale = 0;



        }
        if (col.gameObject.tag == "Player")
        {

            print("wallsssssssssssssssssss");

            Destroy(gameObject);
            GameManager.gm.GameOver();
            Time.timeScale = 0;
        }

        if (col.gameObject.tag == "success")
        {

           print("successs");

           GameManager.gm.Success();
            Time.timeScale = 0;

           
            // OL is raised by one only while LS equals it, so an LS below OL leaves OL unchanged.
            if (PlayerPrefs.GetInt("LS") == PlayerPrefs.GetInt("OL"))
            {
                PlayerPrefs.SetInt("OL", PlayerPrefs.GetInt("OL") + 1);
            }

        }
        if (col.gameObject.tag == "Line")
        {
            print("line destroye");
            Destroy(gameObject);


        }

        if (col.gameObject.tag == "box")
        {
            print("wall Up");

            wall.transform.position = new Vector2(5.73f, 4f);
            WALL2.transform.position = new Vector2(5.82f, 4f);
            wall3.transform.position = new Vector2(5.82f, 4f);
            wall4.transform.position = new Vector2(5.82f, 4f);
            wall5.transform.position = new Vector2(5.82f, 4f);
        }


        if (col.gameObject.tag == "Line1" || col.gameObject.tag == "Line")
        {
            print("trigerrrrr walll");
            // Line1 destroys this object only when its body mass is at least 0.4, while a Line tag
            // already destroys it in the branch above.
            if (rb.mass >= 0.4f)
            {

                Destroy(gameObject);
                print("destroyeeeeelinennnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnn");

            }
        }

    }



}
