using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Projectile : MonoBehaviour
{
    [SerializeField]
    private float speed;
    Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Travels along its local up direction at a fixed speed.
        rb.velocity = speed * transform.up;
    }

    // Update is called once per frame
    void Update()
    {
        // Far outside the visible area, so only stray projectiles are culled.
        if (Mathf.Abs(transform.position.x) > 50 || Mathf.Abs(transform.position.y) > 50)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Call after changing rotation, since velocity is only set at Start.
    /// </summary>
    public void SetVelocityToMatchOrientation()
    {
        rb.velocity = speed * transform.up;
    }
}
