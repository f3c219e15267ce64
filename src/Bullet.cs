/*
 * Calls Damage on the Player component of any collider entering this trigger.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other) {
        other.gameObject.GetComponent<Player>().Damage();
    }
}
