/*
 * Awake disables every MonoBehaviour on the listed objects except itself; Update counts the delay
 * down and re-enables all of them once it reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;

// Stopgap measure due to time constraints
public class DelayScripts : MonoBehaviour
{
    [SerializeField] private float _delay;
    [SerializeField] private List<GameObject> _events;
    private List<MonoBehaviour[]> _scripts = new List<MonoBehaviour[]>();

    private void Awake()
    {
        foreach (GameObject g in _events)
        {
            if (g != null)
            {
                _scripts.Add(g.GetComponents<MonoBehaviour>());
            }
        }
        foreach (MonoBehaviour[] m in _scripts)
        {
            foreach (MonoBehaviour s in m)
            {
                // Skipping itself keeps this Update running when it sits on one of the listed
                // objects.
                if (s != this) s.enabled = false;
            }
        }
    }

    private void Update()
    {
        // With a delay of zero or less at start, nothing is ever re-enabled.
        if (_delay > 0)
        {
            _delay -= Time.deltaTime;

            if (_delay <= 0)
            {
                foreach (MonoBehaviour[] m in _scripts)
                {
                    foreach (MonoBehaviour s in m)
                    {
                        s.enabled = true;
                    }
                }
            }
        }
    }
}
