/*
 * Counts kills down from a random 10 to 29 by each enemy's worth, and spawns a drop at the kill
 * position when the count reaches zero or the worth is negative, then rolls a new count.
 */
using UnityEngine;

public class KillCounter : MonoBehaviour
{
    [SerializeField] private GameObject _dropObject;
    private int _killsForDrop;

    private void Awake()
    {
        ResetDrop();
    }

    private void ResetDrop()
    {
        _killsForDrop = Random.Range(10,30);
    }

    public void OnKill(Vector3 position, int worth)
    {
        _killsForDrop -= worth;
        if (worth < 0 || _killsForDrop <= 0)
        {
            Instantiate(_dropObject).transform.position = position;
            ResetDrop();
        }
    }
}
