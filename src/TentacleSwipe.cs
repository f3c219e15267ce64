/*
 * Drives a tentacle through timed phases with one timer that is reset at each phase change. It
 * slides from its starting local position to _waitFirstPos over _startTime, then swipes back and
 * forth between _waitFirstPos and _waitSecondPos, each swipe taking _swipeTime and followed by a
 * _waitTime pause. After _swipes swipes it drifts at _leaveVel and destroys itself once _leaveTime
 * passes.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class TentacleSwipe : MonoBehaviour
{
    private float _time = 0f;

    [SerializeField]
    private float _startTime = 0.5f;
    [SerializeField]
    private float _waitTime = 2.0f;
    [SerializeField]
    private float _swipeTime = 4.0f;
    [SerializeField]
    private int _swipes = 2;
    [SerializeField]
    private float _leaveTime = 4.0f;
    [SerializeField]
    private Vector3 _waitFirstPos = Vector3.zero;
    [SerializeField]
    private Vector3 _waitSecondPos = Vector3.zero;
    [SerializeField]
    private Vector3 _leaveVel = Vector3.up;

    /// <summary>
    /// -1 marks the entry slide; from 0 up to _swipes it counts completed swipes, with
    /// even-numbered swipes going first to second position and odd ones back.
    /// </summary>
    private int _curSwipe = -1;
    private Vector3 _startPos;
    private bool _waiting = false;

    private Rigidbody2D _rb;

    void Awake()
    {
        _startPos = transform.localPosition;
        _rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        _time += Time.deltaTime;

        if (_waiting)
        {
            if(_time > _waitTime)
            {
                _waiting = false;
                _time = 0;
            }
        }
        else if (_curSwipe == -1)
        {
            Debug.Log(Vector3.Lerp(_startPos, _waitFirstPos, _time / _startTime));
            // On the last frame _time / _startTime passes 1, and Vector3.Lerp clamps t, so the
            // tentacle ends exactly on _waitFirstPos.
            _rb.MovePosition(Vector3.Lerp(_startPos, _waitFirstPos, _time / _startTime));
            
            if (_time >= _startTime)
            {
                _curSwipe = 0;
                _time = 0;
                _waiting = true;
            }
        }
        else if (_curSwipe < _swipes)
        {
            Vector3 from, to;

            // With _swipes = 2, the order is first to second, pause, second to first, pause, then
            // leaving.
            if (_curSwipe % 2 == 0)
            {
                from = _waitFirstPos;
                to = _waitSecondPos;
            }
            else
            {
                to = _waitFirstPos;
                from = _waitSecondPos;
            }

            _rb.MovePosition(Vector3.Lerp(from, to, _time / _swipeTime));

            if(_time >= _swipeTime)
            {
                _curSwipe++;
                _time = 0;
                _waiting = true;
            }
        }
        else
        {
            _rb.MovePosition(transform.position + Time.deltaTime * _leaveVel);
            if(_time >= _leaveTime)
            {
                Destroy(gameObject);
            }
        }
    }
}
