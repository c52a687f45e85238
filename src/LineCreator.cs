/*
 * Starts a new Line from the prefab on each mouse press and passes it the cursor's world position
 * every frame while the button is held. Start resets the INK total to zero.
 */
using UnityEngine;

public class LineCreator : MonoBehaviour
{
    public GameObject linePrefab;
    private Line activeLine;

    public void Start()
    {
        PlayerPrefs.SetInt("INK", 0);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameObject go = Instantiate(linePrefab);
            activeLine = go.GetComponent<Line>();
        }
        if (Input.GetMouseButtonUp(0))
        {
            activeLine = null;
        }
        if (activeLine != null)
        {
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            activeLine.UpdateLine(mousePos);
        }

    }

}
