/*
 * Holds one drawn stroke. Points passed to UpdateLine are stored, drawn by the LineRenderer and
 * copied into the polygon collider, so the stroke takes part in physics. When the mouse button is
 * released, the points the stroke has gained are added to the stored INK total, and that total is
 * passed to the slider. A collision with anything not tagged Player switches the body to Dynamic,
 * so the stroke falls.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;


public class Line : MonoBehaviour
{
    public LineRenderer lineRenderer;
    public PolygonCollider2D edgeCol;
    private List<Vector2> points;
    public bool IsCol = true;
    public float count;
    public Rigidbody2D rb;
   
    void Start()
    {
        edgeCol= GetComponent<PolygonCollider2D>();
       
    }
    public void UpdateLine(Vector2 point)
    {
        // The first point creates the list. After that a point is kept only when it lies more than
        // 0.1 units from the last one, so a point 0.05 away is dropped.
        if (points == null)
        {
            points = new List<Vector2>();
           SetPoint(point);
            return;
        }
      
        if (Vector2.Distance(points.Last(), point) > .1f)
        {
            SetPoint(point);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // INK is a running total across lines: each line adds only the points it gained since it
            // last counted, and the slider gets that total rather than this line's own count.
            PlayerPrefs.SetInt("INK", PlayerPrefs.GetInt("INK") + points.Count - (int)count);
            count = points.Count;
            print("PLayerPrefs..................................  "+ PlayerPrefs.GetInt("INK"));
            _Slider.slid.TakeDamage(PlayerPrefs.GetInt("INK"));
        }
        if (rb!=null && rb.IsSleeping())
        {
            rb.WakeUp();
        }
    }
    void SetPoint(Vector2 point)
    {
        points.Add(point);

        lineRenderer.positionCount = points.Count;
        lineRenderer.SetPosition(points.Count - 1, point);

        // The collider gets its points only once there are at least two.
        if (points.Count > 1)
        {
            edgeCol.points = points.ToArray();
        }
    }
   
    IEnumerator DestroyLineCoroutine()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(gameObject);
    }
    void OnCollisionEnter2D(Collision2D col)
    {
      
        if (col.gameObject.tag != "Player")
        {
            print("Linessssssssssssssssssssssssssssssssssss");
            rb.bodyType = RigidbodyType2D.Dynamic;
            Debug.Log(gameObject.name + " has collide with " + col.gameObject.name);
        }
        if (gameObject.tag == "Line")
        {
            print("Linessssssssssssssssssssssssssssssssssss");
            Debug.Log(gameObject.name + " has collide with " + col.gameObject.name);

        }

    }
}
