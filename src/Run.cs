/*
 * Drives the player from cross-platform input. A jump fires on each rising edge of the Jump axis,
 * horizontal movement translates the transform, facing flips the x scale, and animator flags
 * follow speed and vertical velocity. Jump counts jumps and is reset to zero on entering a trigger
 * tagged Line1, Ground or tile. Each frame, Update handles jumping, facing, walking and animation
 * in that order.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class Run : MonoBehaviour
{
    public Animator anim;
    Rigidbody2D rb;
    public float dirX;
    public float moveSpeed=5f, jumpSpeed=200f;
    Vector3 localScale;
    bool isDead;
    bool left, right;
    public int Jump;
    private bool isGrounded,doubleJump;

    private AudioSource jumpSound;
    float lastJumpAxis;
    void Start()
    {
        right = true;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        localScale = transform.localScale;
        jumpSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Jump counts jumps since landing; below 2 allows one ground jump and one double jump.
        // This fires only on the frame the axis turns positive, so holding the button jumps once.
        if (CrossPlatformInputManager.GetAxis("Jump") > 0 && lastJumpAxis <= 0 && !isDead && Jump<2)
        {
            
            print("Jumpppppppppppppppppppppppppppppppppppppppppppppppppppppppp " + Jump);
           
            // jumpSpeed is capped at 10 before use, so the default 200 becomes 10 on the first
            // jump and stays there.
            if (jumpSpeed>10)
            {
                jumpSpeed = 10;
            }
          
            // Assigning the whole velocity also zeroes any horizontal velocity.
            rb.velocity = Vector2.up * jumpSpeed;
            jumpSound.Play();
            Jump++;
        }
        lastJumpAxis = CrossPlatformInputManager.GetAxis("Jump");
         
        
       
        if (!isDead)
        {
            // dirX is the axis value scaled by moveSpeed; while isDead it keeps its last value.
            dirX = CrossPlatformInputManager.GetAxis("Horizontal") * moveSpeed;
        }
       
        if (dirX > 0)
        {
            turnRight();
        }
        if (dirX < 0)
        {
            turnLeft();
        }

        Walk();
        SetAnimationState();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Line1" || other.tag == "Ground" || other.tag=="tile")
        {
            Jump = 0;
            print("collision");
        }
    }
   
    void Walk()
    {
        float x = CrossPlatformInputManager.GetAxis("Horizontal");
       // Moves by the raw axis times moveSpeed per second, apart from the Rigidbody velocity.
       transform.Translate(Vector2.right * x* moveSpeed * Time.deltaTime);
     }
    void turnLeft()
    {
        if (left)
            return;

        // Negates the current x scale, and turnRight restores it with Abs; the left and right
        // flags prevent repeated flips.
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        left = true;
        right = false;
    }
    void turnRight()
    {
        if (right)
            return;

        transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        left = false;
        right = true;
    }

    void SetAnimationState()
    {
        if (dirX == 0)
        {
         
            anim.SetBool("IsWalking", false);
            anim.SetBool("IsRunning", false);
        }
        if (rb.velocity.y == 0)
        {

            anim.SetBool("isJumping", false);
            anim.SetBool("isFalling", false);

        }

        //walk
        
        if (Mathf.Abs(dirX) == moveSpeed)
        {
            // Walking and running need full axis deflection: an axis of 1 with moveSpeed 5 gives a
            // dirX of 5 and matches, while 0.5 gives 2.5 and sets neither.
            if (rb.velocity.y == 0)
            {
                anim.SetBool("IsWalking", true);
            }
        }

        //Run
        if (Mathf.Abs(dirX) == moveSpeed && rb.velocity.y == 0)
        {
            anim.SetBool("IsRunning", true);
        }
        else
        {
            anim.SetBool("IsRunning", false);
        }
        
        //jump
        if (rb.velocity.y > 0)
        {
            anim.SetBool("isJumping", true);

        }

        //Fall Down
        if (rb.velocity.y < 0)
        {
            anim.SetBool("isJumping", false);
            anim.SetBool("isFalling", true);

        }
    }
}
