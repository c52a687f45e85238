using UnityEngine;

public class FastJump : MonoBehaviour
{
    private Rigidbody2D rb;
    public float fallMultiplier = 2.5f;
    public float lowMultiplier = 2f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
       if(rb.velocity.y < 0)
        {
            // While falling, adds (fallMultiplier - 1) of gravity each frame, so 2.5 gives an
            // extra 1.5g.
            rb.velocity += Vector2.up * Physics2D.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }
      
    
    }
}
