using System.Collections.Generic;
using UnityEngine;

// Simple list of enemies. Basically just to set them active and destroy itself.
public class EnemyList : MonoBehaviour
{
    [SerializeField] private List<GameObject> _enemies;

    private void Update()
    {
        foreach (GameObject g in _enemies)
        {
            g.SetActive(true);
        }
        // Removes only this component, after one frame, so the listed objects are activated
        // exactly once.
        Destroy(this);
    }
}
