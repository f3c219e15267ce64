/*
 * Each Bounce call turns the object to a random whole-degree angle and calls
 * SetVelocityToMatchOrientation on its Projectile, three times in all; the fourth call destroys
 * it.
 */
using UnityEngine;

public class BulletBounce : MonoBehaviour
{
    private int bounces = 3;
    Projectile p;
    // Start is called before the first frame update
    void Start()
    {
        bounces = 3;
        p = GetComponent<Projectile>();
    }

    public void Bounce()
    {
        if (bounces > 0) {
            bounces -= 1;
            transform.rotation = Quaternion.Euler(0,0,Random.Range(0,360));
            p.SetVelocityToMatchOrientation();
        } else {
            Destroy(gameObject);
        }
    }
}
