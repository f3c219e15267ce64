/*
 * Each frame, scales the meter vertically to the cooldown progress of the first enabled component
 * among the Bomb_Chainsaw, Bomb_Microwave and Bomb_PeanutBrittle references, checked in that
 * order.
 */
using UnityEngine;

public class NestedMeter : MonoBehaviour
{
    [SerializeField]
    Bomb_Chainsaw bc;
    [SerializeField]
    Bomb_Microwave bm;
    [SerializeField]
    Bomb_PeanutBrittle bpb;

    // Update is called once per frame
    void Update()
      {
        if (bc != null && bc.enabled)
        {
            SetPercentage(bc.getCooldownProgress());
        }
        else if (bm != null && bm.enabled)
        {
            SetPercentage(bm.getCooldownProgress());
        }
        else if (bpb != null && bpb.enabled)
        {
            SetPercentage(bpb.getCooldownProgress());
        }
    }

    public void SetPercentage(float percent)
    {
        Vector3 scale = transform.localScale;
        scale.y = percent;
        transform.localScale = scale;

        Vector3 localPos = transform.localPosition;
        // The bar rises as it grows: percent 1 gives 0.43 * 0.9 + 0.056 = 0.443, and percent 0.1
        // gives 0.056.
        localPos.y = 0.43f * (percent - 0.1f) + 0.056f;
        transform.localPosition = localPos;
    }
}
