/*
 * When Shoot is called off cooldown, fires a fan of leaves: one straight ahead plus
 * projectileCountFromCenter mirrored pairs, each side with random angle jitter and each leaf one
 * of two prefabs picked at random. Update only counts the cooldown down.
 */
using UnityEngine;

public class Shoot_LeafBlower : MonoBehaviour
{
    [SerializeField]
    private GameObject blownLeafProjectile1;
    [SerializeField]
    private GameObject blownLeafProjectile2;
    private GameObject blownLeafProjectileToUse;
    [SerializeField]
    private float cooldownTime;
    private float currentCooldownTime;
    [SerializeField]
    private float baseAngleInterval;
    [SerializeField]
    private float projectileCountFromCenter;
    [SerializeField]
    private float projectileSpread;

    // Start is called before the first frame update
    void Start()
    {
        currentCooldownTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(currentCooldownTime > 0)
        {
            currentCooldownTime -= Time.deltaTime;
        }
    }

    public void Shoot()
    {
        if(currentCooldownTime <= 0)
        {
            randomlySetLeafToUse();
            Instantiate(blownLeafProjectileToUse, transform.position, Quaternion.Euler(0, 0, 0));

            // With a count of 2 and an interval of 15, the angles are 0, ±15 and ±30 degrees, each
            // pair jittered within ±projectileSpread, five leaves in all; a fractional count is
            // rounded down, since the int loop counter is compared with the float.
            for (int i = 1; i <= projectileCountFromCenter; ++i)
            {
                randomlySetLeafToUse();
                Instantiate(blownLeafProjectileToUse, transform.position, Quaternion.Euler(0, 0, i * baseAngleInterval + Random.Range(-projectileSpread, projectileSpread)));

                randomlySetLeafToUse();
                Instantiate(blownLeafProjectileToUse, transform.position, Quaternion.Euler(0, 0, -i * baseAngleInterval + Random.Range(-projectileSpread, projectileSpread)));
            }
            currentCooldownTime = cooldownTime;
        }
    }

    private void randomlySetLeafToUse()
    {
        if(Random.Range(0f, 1f) > 0.5f)
        {
            blownLeafProjectileToUse = blownLeafProjectile1;
        }
        else
        {
            blownLeafProjectileToUse = blownLeafProjectile2;
        }
    }
}
