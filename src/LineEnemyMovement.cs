using UnityEngine;

public class LineEnemyMovement : MonoBehaviour {
    [SerializeField] private Vector3 _velocity = Vector3.zero;

    // Update is called once per frame
    private void Update() {
        // Local space, so movement is relative to the parent, such as a spawner.
        transform.localPosition += Time.deltaTime * _velocity;
    }
}
