using UnityEngine;

/// <summary>
/// Fires one straight tennis ball per cooldown.
/// </summary>
public class Shoot_TennisBall : MonoBehaviour
{
    [SerializeField]
    private GameObject tennisBallPrefab;
    [SerializeField]
    private float cooldownTime;
    private float currentCooldownTime;
    // Start is called before the first frame update
    void Start()
    {
        currentCooldownTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentCooldownTime > 0)
        {
            currentCooldownTime -= Time.deltaTime;
        }
    }

    public void Shoot()
    {
        // Holding the key fires as soon as the cooldown ends.
        if (currentCooldownTime <= 0)
        {
            Instantiate(tennisBallPrefab, transform.position, Quaternion.identity);
            currentCooldownTime = cooldownTime;
        }
    }
}
