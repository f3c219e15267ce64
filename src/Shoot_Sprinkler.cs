/*
 * Sweeps an aim angle back and forth between angleMin and angleMax, and when Shoot is called off
 * cooldown fires one projectile at that angle. On the return sweep toward angleMin, the speed is
 * scaled by goingRightAngleSpeedDiscrepancy and the cooldown by goingRightCooldownDiscrepancy, so
 * the two directions can differ in sweep speed and fire rate.
 */
using UnityEngine;

public class Shoot_Sprinkler : MonoBehaviour
{
    [SerializeField]
    private GameObject sprinklerProjectile;
    [SerializeField]
    private float cooldownTime;
    private float currentCooldownTime;
    [SerializeField]
    private float angleMin;
    [SerializeField]
    private float angleMax;
    [SerializeField]
    private float angleRate;
    [SerializeField]
    private float goingRightAngleSpeedDiscrepancy;
    [SerializeField]
    private float goingRightCooldownDiscrepancy;
    private float currentAngle;
    private bool goingRight;

    // Start is called before the first frame update
    void Start()
    {
        currentCooldownTime = 0;
        currentAngle = angleMin;
        goingRight = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(currentCooldownTime > 0)
        {
            currentCooldownTime -= Time.deltaTime;
        }

        if (goingRight)
        {
            currentAngle -= (angleRate * goingRightAngleSpeedDiscrepancy) * Time.deltaTime;
            // The angle is not clamped, so it can pass a limit by one frame's step before turning:
            // at a rate of 90 and 0.02-second frames, by up to 1.8 degrees.
            if (currentAngle <= angleMin)
            {
                goingRight = false;
            }
        }
        else
        {
            currentAngle += angleRate * Time.deltaTime;
            if(currentAngle >= angleMax)
            {
                goingRight = true;
            }
        }
    }

    public void Shoot()
    {
        if (currentCooldownTime <= 0)
        {
            Instantiate(sprinklerProjectile, transform.position, Quaternion.Euler(0, 0, currentAngle));
            if (goingRight)
            {
                currentCooldownTime = cooldownTime * goingRightCooldownDiscrepancy;
            }
            else
            {
                currentCooldownTime = cooldownTime;
            }
        }
    }
}
