/*
 * Moves in discrete hops. When input is present and the cooldown has run out, it picks a goal
 * jumpDistance away in the input direction, passes it through
 * BoundPosition.getConstrainedPosition, and eases the transform toward it each frame. Input is
 * ignored until the hop ends, while the cooldown keeps counting down. Each Update also builds and
 * logs a trace string.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Movement_PogoStick : MonoBehaviour
{
    [SerializeField]
    private float jumpDistance;
    [SerializeField]
    private float jumpFrequency;
    private float currentJumpCooldown;

    bool lerping;
    Vector2 goal;

    Rigidbody2D rb;
    MovementInput mi;
    BoundPosition bp;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        mi = GetComponent<MovementInput>();
        bp = GetComponent<BoundPosition>();
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so the body may not be fetched yet; zeroing velocity
    /// clears speed set while another movement component was active.
    /// </summary>
    private void OnEnable()
    {
        currentJumpCooldown = 0;
        lerping = false;
        if (rb == null)
        {
            rb = GetComponent<Rigidbody2D>();
        }
        rb.velocity = Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        string s = "begin pogoUpdate\n";
        if (currentJumpCooldown > 0)
        {
            currentJumpCooldown -= Time.deltaTime;
            s += "cooldown reducing: " + currentJumpCooldown + "\n";
        }
        if (lerping)
        {
            // Covering 40 percent of the remaining gap per frame ties hop speed to frame rate: a
            // 1-unit hop leaves 0.6, then 0.36, and takes 14 frames to get under 0.001.
            transform.position = Vector2.Lerp(transform.position, goal, 0.4f);
            s += "we lerped to " + transform.position.x + ", " + transform.position.y + "\n";
            if(((Vector2)transform.position - goal).magnitude < 0.001)
            {
                s += "we're now done lerping\n";
                lerping = false;
            }
            else
            {
                s += "we're not done lerping, distance remaining is: " + ((Vector2)transform.position - goal).magnitude + "\n";
                s += "goal: " + goal.x + ", " + goal.y + "\n";
            }
        }
        else if(mi.GetMovementInput().magnitude >= 1)
        {
            s += "not lerping, we are getting input\n";
            if (currentJumpCooldown <= 0)
            {
                currentJumpCooldown = jumpFrequency;
                lerping = true;
                goal = bp.getConstrainedPosition(transform.position + (Vector3)(mi.GetMovementInput().normalized * jumpDistance));
                s += "jump off cooldown, goal is: " + goal + "\n";
            }
            else
            {
                s += "jump is on cooldown\n";
            }
        }
        else
        {
            s += "we're not lerping nor are we getting input\n";
        }
        Debug.Log(s);
    }
}
