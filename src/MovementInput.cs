/*
 * Reads the four arrow keys each frame into a direction vector that movement components fetch
 * through GetMovementInput.
 */
using UnityEngine;

public class MovementInput : MonoBehaviour
{
    Vector2 movementInput;
    // Start is called before the first frame update
    void Start()
    {
        movementInput = new Vector2(0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        movementInput = Vector2.zero;
        if (Input.GetKey(KeyCode.UpArrow))
        {
            movementInput += Vector2.up;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            movementInput += Vector2.down;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            movementInput += Vector2.left;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            movementInput += Vector2.right;
        }
        // Diagonals get length 1, so up plus right gives about (0.707, 0.707); opposite keys
        // cancel to zero, which stays zero after normalizing.
        movementInput.Normalize();
    }

    public Vector2 GetMovementInput()
    {
        return movementInput;
    }
}
