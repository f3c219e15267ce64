/*
 * Moves by Vel each frame, unscaled by time; with _rot set, assigning Vel points the object's up
 * axis along it, e.g. straight down gives -180 degrees.
 */
using UnityEngine;

public class LineBullet : MonoBehaviour
{
    private static float _radToDeg = 180 / Mathf.PI;

    private Vector3 _vel;
    public Vector3 Vel {
        get { return _vel; }
        set {
            _vel = value;

            if (_rot) {
                transform.eulerAngles = new Vector3(0, 0, _radToDeg * Mathf.Atan2(value.y, value.x) - 90);
            }
        }
    }

    [SerializeField] private bool _rot;

    private void Update() => transform.position += Vel;
}
