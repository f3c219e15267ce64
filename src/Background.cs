/*
 * Scrolls two objects down from y 10 to -10 and wraps them to the top; their half-cycle offset
 * puts them at 0 and 10 when distance is 0.
 */
using UnityEngine;

public class Background : MonoBehaviour {
    [SerializeField] private float _speed = 0.2f;
    
    [SerializeField] private GameObject _first;
    [SerializeField] private GameObject _second;

    private float _dist;

    // Update is called once per frame
    void Update() {
        _dist += _speed * Time.deltaTime;

        _first.transform.position = (10 - (_dist + 10) % 20) * Vector3.up;
        _second.transform.position = (10 - _dist % 20) * Vector3.up;
    }
}
