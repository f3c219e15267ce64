/*
 * Slides from its starting local position to _waitPos over _startTime seconds, holds there for
 * _waitTime, then drifts off at _leaveVel per second.
 */
using UnityEngine;

public class ComeDown : MonoBehaviour {
    [SerializeField] private float _startTime = 0.5f;
    [SerializeField] private float _waitTime = 2;
    [SerializeField] private Vector3 _waitPos = Vector3.zero;
    [SerializeField] private Vector3 _leaveVel = Vector3.down;

    private Vector3 _startPos;

    private void Awake() {
        _startPos = transform.localPosition;
    }

    private float _time;

    // Update is called once per frame
    private void Update() {
        // Capping the clock one second past the hold keeps it bounded while staying in the leaving
        // branch.
        _time = Mathf.Min(_time + Time.deltaTime,
            _startTime + _waitTime + 1);
        float localTime = _time - _startTime;

        if (localTime < 0) {
            // The Lerp factor runs from 0 to 1; e.g. _startTime 0.5 at time 0.25 gives 0.5.
            transform.localPosition = Vector3.Lerp(_startPos,
                _waitPos, localTime / _startTime + 1);
        } else if (localTime > _waitTime) {
            transform.localPosition += Time.deltaTime * _leaveVel;
        }
    }
}
