/*
 * Moves the body along one axis at a time: it takes the dominant axis of the MovementInput vector
 * and sets the velocity to speed along it, or to zero when there is no input.
 */
using UnityEngine;

public class Movement_LawnMower : MonoBehaviour
{
    [SerializeField]
    private float speed;
    Rigidbody2D rb;
    MovementInput mi;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        mi = GetComponent<MovementInput>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 newDir = Vector2.zero;
        if (mi.GetMovementInput().magnitude > 0.0001)
        {
            // Ties go to the vertical branch, so the diagonal (0.707, 0.707) moves straight up.
            if(Mathf.Abs(mi.GetMovementInput().x) > Mathf.Abs(mi.GetMovementInput().y))
            {
                newDir = Mathf.Sign(mi.GetMovementInput().x) * Vector2.right;
            }
            else
            {
                newDir = Mathf.Sign(mi.GetMovementInput().y) * Vector2.up;
            }
        }
        rb.velocity = speed * newDir;
    }
}
