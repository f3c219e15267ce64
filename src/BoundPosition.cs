using UnityEngine;

public class BoundPosition : MonoBehaviour
{
    [SerializeField] private Vector2 min;
    [SerializeField] private Vector2 max;
    [SerializeField] private Vector2 buffer;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied each frame, so anything that moves this object beyond the bounds is snapped
        // back before rendering.
        transform.position = getConstrainedPosition(transform.position);
    }

    // Extracted so that others can get the constrained position too,
    // while this script uses it to set the constrained position every frame
    public Vector3 getConstrainedPosition(Vector3 position)
    {
        // Declare a temporary variable to receive new constraint-compliant value
        Vector3 constrainedpos = position;
        // Check for x position boundary - if min x boundary is crossed, clamp to it
        if (position.x < min.x+buffer.x)
        {
            // With a buffer larger than half the range, both clamps apply and the later max clamp
            // wins.
            constrainedpos.x = min.x+buffer.x;
        }
        // Check for x position boundary - if max x boundary is crossed, clamp to it
        if (position.x > max.x-buffer.x)
        {
            constrainedpos.x = max.x-buffer.x;
        }

        // Check for y position boundary - if min y boundary is crossed, clamp to it
        if (position.y < min.y+buffer.y)
        {
            constrainedpos.y = min.y+buffer.y;
        }
        // Check for y position boundary - if max y boundary is crossed, clamp to it
        if (position.y > max.y-buffer.y)
        {
            constrainedpos.y = max.y-buffer.y;
        }
        // Finally return the new constrained value
        return constrainedpos;
    }
}
