/*
 * A player projectile that damages any Enemy it touches and destroys itself once it leaves a fixed
 * area. On contact it bounces through BulletBounce, is destroyed, or, as a bomb, stays and keeps
 * damaging enemies it overlaps once per tick.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour
{
    [SerializeField]
    private int damage = 1;
    [SerializeField]
    private int bounces;
    [SerializeField]
    private bool bomb;
    BulletBounce bb;

    [SerializeField]
    private float persistentDamageTickLength;
    private float currentPersistentDamageTickTimer;

    // Start is called before the first frame update
    void Start()
    {
        bb = GetComponent<BulletBounce>();
        currentPersistentDamageTickTimer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // One timer serves all overlapped enemies, so a bomb touching two enemies damages only the
        // first one handled each tick.
        if(currentPersistentDamageTickTimer > 0)
        {
            currentPersistentDamageTickTimer -= Time.deltaTime;
        }
        float leftBound = transform.position.x - 1;
        float rightBound = transform.position.x + 1;
        float downBound = transform.position.y - 1;
        float upBound = transform.position.y + 1;

        // The bullet goes only when its 2-unit box is wholly outside x ±4.6 or y ±6, so on the
        // right it is removed once x passes 5.6.
        if (rightBound < -4.6 || leftBound > 4.6 || upBound < -6 || downBound > 6)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //check to see if we've collided with a tentacle or not, if we have then do some stuff
        Enemy component = collision.gameObject.GetComponent<Enemy>();
        if (component != null)
        {
            component.Damage(damage);
            // A BulletBounce takes precedence, so such a bullet is not destroyed here even when
            // bomb is false.
            if (bb != null)
            {
                bb.Bounce();
            }
            else if (!bomb)
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerStay2D (Collider2D collision)
    {
        if(bomb)
        {
            Enemy component = collision.gameObject.GetComponent<Enemy>();
            if (component != null && currentPersistentDamageTickTimer <= 0)
            {
                component.Damage(damage);
                currentPersistentDamageTickTimer = persistentDamageTickLength;
            }
        }
    }
}
