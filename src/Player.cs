using UnityEngine;

/// <summary>
/// Forwards damage to PartHolder, which decides between losing a part and dying.
/// </summary>
public class Player : MonoBehaviour
{
    private PartHolder ph;
    // Start is called before the first frame update
    void Start()
    {
        ph = GetComponent<PartHolder>();
    }

    public void Damage()
    {
        ph.TakeHit();
    }
}
