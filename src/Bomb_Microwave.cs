/*
 * Laser bomb: Shoot, called by BombInput while X is held, spawns the laser prefab as a child once
 * the cooldown has run out and restarts the cooldown; Update counts both timers down and destroys
 * the laser when its active time ends.
 */
using UnityEngine;

public class Bomb_Microwave : MonoBehaviour
{
    [SerializeField] GameObject laserPrefab;
    GameObject currentActiveLaser;

    [SerializeField] float cooldownTime;
    [SerializeField] float currentCooldownTime;

    [SerializeField] float activeTime;
    float currentActiveTime;

    bool active = false;
    
    void OnEnable()
    {
        // Starting with a full cooldown means the bomb is not ready the moment it is enabled.
        currentCooldownTime = cooldownTime;
        currentActiveTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (active && currentActiveTime <= 0) {
            Destroy(currentActiveLaser);
        }
        
        if (currentCooldownTime > 0) {
            currentCooldownTime -= Time.deltaTime;
        }
        if (currentActiveTime > 0) {
            currentActiveTime -= Time.deltaTime;
        }
    }

    public void Shoot() {
        if (currentCooldownTime <= 0) {
            currentActiveLaser = Instantiate(laserPrefab, transform);

            active = true;
            currentActiveTime = activeTime;
            currentCooldownTime = cooldownTime;
        }
    }
    
    public float getCooldownProgress() {
        return 1 - currentCooldownTime/cooldownTime;
    }
}
