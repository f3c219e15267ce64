/*
 * Shows collected parts as a row of icons, the first at firstLocation and each later one
 * perPieceOffset further. Removing takes the oldest icon and moves the rest forward, matching
 * PartHolder's queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PartQueue : MonoBehaviour
{
    [SerializeField]
    private GameObject PartUIPiecePrefab;
    [SerializeField]
    private Vector2 firstLocation;
    [SerializeField]
    private Vector2 perPieceOffset;

    private Queue<GameObject> parts;
    // Start is called before the first frame update
    void Start()
    {
        parts = new Queue<GameObject>();
    }

    public void AddPart(int partNumber, Sprite partSprite)
    {
        // The new icon goes at slot parts.Count, so with two icons already present it lands at
        // firstLocation + 2 * perPieceOffset.
        GameObject go = Instantiate(PartUIPiecePrefab, firstLocation + perPieceOffset * parts.Count, Quaternion.identity);
        go.GetComponent<SpriteRenderer>().sprite = partSprite;
        parts.Enqueue(go);
    }

    public void RemovePart()
    {
         // Callers must have added a part first; PartHolder only calls this when its own queue is
         // not empty.
         Destroy(parts.Dequeue());
         Vector2 currentPosition = firstLocation;

         foreach (GameObject go in parts)
         {
             go.transform.position = currentPosition;
             currentPosition += perPieceOffset;
         }
         
    }
}
