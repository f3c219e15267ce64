/*
 * Fires a Bullet at its own position at random intervals of _averagePeriod scaled by up to
 * ±_periodDeviation, e.g. 4 to 6 seconds with the defaults.
 */
using UnityEngine;

public class EasyGeneric : MonoBehaviour {
    [SerializeField] private float _averagePeriod = 5;
    [SerializeField] private float _periodDeviation = 0.2f;

    [SerializeField] private Bullet _bullet;

    private float _timeToAttack;

    private void Awake() {
        _timeToAttack = GeneratePeriod();
        // Cutting the first wait to a random fraction staggers enemies that spawn together.
        _timeToAttack -= Random.Range(0, _timeToAttack);
    }

    private float GeneratePeriod() =>
        (1 + _periodDeviation * Random.Range(-1f, 1f)) * _averagePeriod;

    // Update is called once per frame
    private void Update() {
        _timeToAttack -= Time.deltaTime;

        while (_timeToAttack < 0) {
            Instantiate(_bullet).transform.position = transform.position;

            _timeToAttack += GeneratePeriod();
        }
    }
}
