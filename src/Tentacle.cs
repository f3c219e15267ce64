/*
 * Builds a hanging chain of physics bodies on Awake: a top piece, then _segmentCount pieces under
 * this transform, each tied by its DistanceJoint2D to the previous body.
 */
using UnityEngine;

public class Tentacle : MonoBehaviour
{
    [SerializeField]
    private GameObject _top;

    [SerializeField]
    private int _segmentCount = 8;

    [SerializeField]
    private GameObject _segment;

    [SerializeField]
    private GameObject _bottom;

    [SerializeField]
    private float _separation = 1.0f;

    private void Awake()
    {
        var jointBody2d = Instantiate(_top, transform).GetComponent<Rigidbody2D>();

        for (int i = 0; i < _segmentCount; i++)
        {
            // The last pass spawns _bottom instead of _segment, so the default 8 gives seven
            // segments and one bottom.
            var go = Instantiate(i == _segmentCount - 1 ? _bottom : _segment,
                transform);
            go.GetComponent<Rigidbody2D>().MovePosition(
                transform.position + i * _separation * Vector3.down);
            var joint = go.GetComponent<DistanceJoint2D>();
            joint.connectedBody = jointBody2d;
            joint.distance = _separation;
            jointBody2d = go.GetComponent<Rigidbody2D>();
        }
    }
}
