/*
 * On its first frame, aims once at the object tagged Player, then flies straight toward that spot
 * at 2.5 units per second; with no player found it never moves.
 */
using UnityEngine;

public class AimBullet : MonoBehaviour {
    private bool _init;
    private Vector3 _vel;

    // Update is called once per frame
    private void Update() {
        if (!_init) {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null) {
                Vector3 dist = player.transform.position - transform.position;

                _vel = 2.5f * dist / Mathf.Max(1e-12f, dist.magnitude);
            }

            _init = true;
        }

        transform.position += Time.deltaTime * _vel;
    }
}
