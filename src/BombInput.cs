using UnityEngine;

/// <summary>
/// Holding X fires every enabled bomb each frame; each bomb's own cooldown limits the real rate.
/// </summary>
public class BombInput : MonoBehaviour
{
    Bomb_Microwave bm;
    Bomb_PeanutBrittle bpb;
    Bomb_Chainsaw bc;
    // Start is called before the first frame update
    void Start()
    {
        // All three bomb components must sit on this object, since their enabled flags are read
        // every frame.
        bm = GetComponent<Bomb_Microwave>();
        bpb = GetComponent<Bomb_PeanutBrittle>();
        bc = GetComponent<Bomb_Chainsaw>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.X)) {
            if (bm.enabled) {
                bm.Shoot();
            }
            if (bpb.enabled) {
                bpb.Shoot();
            }
            if (bc.enabled) {
                bc.Shoot();
            }
        }
    }
}
