/*
 * Spread bomb: once its cooldown, which restarts on enable, has run out, Shoot fires one snake at
 * rotation 0 plus mirrored pairs on either side, then restarts the cooldown.
 */
using UnityEngine;

public class Bomb_PeanutBrittle : MonoBehaviour
{
    [SerializeField] GameObject peanutBrittleSnakePrefab;
    [SerializeField] float cooldownTime;
    [SerializeField] float currentCooldownTime;

    [SerializeField] float baseAngleInterval;
    [SerializeField] float projectileCountFromCenter;
    [SerializeField] float projectileSpread;

    void OnEnable()
    {
        currentCooldownTime = cooldownTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentCooldownTime > 0) {
            currentCooldownTime -= Time.deltaTime;
        }
    }

    public void Shoot() {
        if (currentCooldownTime <= 0) {
            Instantiate(peanutBrittleSnakePrefab, transform.position, Quaternion.Euler(0, 0, 0));

            // Each pair sits at plus and minus i times the interval, each shot jittered
            // separately; e.g. count 2 and interval 30 gives about 0, ±30 and ±60 degrees, five
            // snakes. A fractional count rounds down because i is an integer.
            for (int i = 1; i <= projectileCountFromCenter; i++) {
                Instantiate(peanutBrittleSnakePrefab, transform.position, Quaternion.Euler(0, 0, i*baseAngleInterval + Random.Range(-projectileSpread, projectileSpread)));
                Instantiate(peanutBrittleSnakePrefab, transform.position, Quaternion.Euler(0, 0, -i*baseAngleInterval + Random.Range(-projectileSpread, projectileSpread)));
            }

            currentCooldownTime = cooldownTime;
        }
    }

    public float getCooldownProgress() {
        return 1 - currentCooldownTime/cooldownTime;
    }
}
