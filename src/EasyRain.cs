/*
 * Fires volleys at random intervals of _averagePeriod ± _periodDeviation; each volley sends
 * _multiAmount LineBullets in a fan _multiSpread wide, centred on straight down, with the whole
 * fan turned by a random 0 to _angleDeviation.
 */
using UnityEngine;

public class EasyRain : MonoBehaviour {
    [SerializeField] private float _averagePeriod = 5;
    [SerializeField] private float _periodDeviation = 0.2f;

    [SerializeField] private float _downVel = 0.1f;
    [SerializeField] private float _angleDeviation = Mathf.PI / 8;

    [SerializeField] private int _multiAmount = 1;
    [SerializeField] private float _multiSpread = Mathf.PI / 3;

    [SerializeField] private LineBullet _bullet;

    private float _timeToAttack;

    private float _sepAngle;
    private float _startAngle;

    private void Awake() {
        _timeToAttack = GeneratePeriod();
        _timeToAttack -= Random.Range(0, _timeToAttack);

        // Max keeps a single bullet from dividing by zero; e.g. 3 bullets over π/3 are π/6 apart
        // starting at 3π/2 − π/6, so the middle one points straight down.
        _sepAngle = _multiSpread / Mathf.Max(1, _multiAmount - 1);
        if (_multiAmount == 1) {
            _startAngle = 3 * Mathf.PI / 2;
        } else {
            _startAngle = 3 * Mathf.PI / 2 - _multiSpread / 2;
        }
    }

    private float GeneratePeriod() =>
        (1 + _periodDeviation * Random.Range(-1f, 1f)) * _averagePeriod;

    // Update is called once per frame
    private void Update() {
        _timeToAttack -= Time.deltaTime;

        while (_timeToAttack < 0) {
            float ang = _startAngle + Random.Range(0, _angleDeviation);

            for (int i = 0; i < _multiAmount; i++) {
                LineBullet b = Instantiate(_bullet);
                b.transform.position = transform.position;
                // Vel is applied every frame, so _downVel is in units per frame.
                b.Vel =
                    _downVel * new Vector3(Mathf.Cos(ang), Mathf.Sin(ang));

                ang += _sepAngle;
            }

            // One new period a volley, however many bullets it fires.
            _timeToAttack += GeneratePeriod();
        }
    }
}
