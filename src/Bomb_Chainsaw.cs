/*
 * Chainsaw bomb: Shoot, called by BombInput while X is held, spawns the prefab as a child at five
 * times its scale, but only once the cooldown has run out, and then restarts the cooldown. Update
 * counts both timers down and destroys the chainsaw when its active time ends.
 */
using UnityEngine;

public class Bomb_Chainsaw : MonoBehaviour
{
    [SerializeField] GameObject chainsawPrefab;
    GameObject currentActiveChainsaw;

    [SerializeField] float cooldownTime;
    [SerializeField] float currentCooldownTime;

    [SerializeField] float activeTime;
    float currentActiveTime;

    bool active = false;
    
    void OnEnable()
    {
        // Enabling restarts the full cooldown, so the bomb cannot fire right away.
        currentCooldownTime = cooldownTime;
        currentActiveTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (active && currentActiveTime <= 0) {
            Destroy(currentActiveChainsaw);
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
            currentActiveChainsaw = Instantiate(chainsawPrefab, transform);
            currentActiveChainsaw.transform.localScale *= 5;

            active = true;
            currentActiveTime = activeTime;
            currentCooldownTime = cooldownTime;
        }
    }

    public float getCooldownProgress() {
        // Runs from 0 to 1; e.g. a 10 s cooldown with 4 s left gives 0.6.
        return 1 - currentCooldownTime/cooldownTime;
    }
}
