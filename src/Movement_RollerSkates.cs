using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Movement_RollerSkates : MonoBehaviour
{
    [SerializeField]
    private float rampUp;
    [SerializeField]
    private float maxSpeedSqr;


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
        rb.velocity += rampUp * mi.GetMovementInput();
        // The field holds a squared speed limit for comparison.
        if(rb.velocity.sqrMagnitude > maxSpeedSqr)
        {
            rb.velocity = rb.velocity.normalized * Mathf.Sqrt(maxSpeedSqr);
        }
    }
}
