/*
 * Boss that switches attack every 7.5 seconds through ChooseAttack, starting with attack 0 on its
 * first frame because the timer begins at zero. Attack 0 sweeps sideways near y 3 while firing
 * full rings of LineBullets; attack 1 circles a point and places rings of Bullets around itself.
 */
using UnityEngine;

public class BossMove : MonoBehaviour {
    [SerializeField] private LineBullet _bulletOne;
    [SerializeField] private Bullet _bulletTwo;

    /// <summary>
    /// Nine shots 40 degrees apart cover a full 360-degree ring.
    /// </summary>
    private static float _attackOneAngleSep =
        40 * Mathf.PI / 180;

    /// <summary>
    /// Five bullets 72 degrees apart likewise close a full circle.
    /// </summary>
    private static float _attackTwoAngleSep =
        72 * Mathf.PI / 180;

    private int _attack = -1;
    private float _attackTimer;

    private float _attackOneX;
    private bool _attackOneRight = true;
    private float _attackOneTimer;

    private float _attackTwoAngle;
    private float _attackTwoTimer;

    // Update is called once per frame
    private void Update() {
        _attackTimer -= Time.deltaTime;
        if (_attackTimer <= 0) {
            ChooseAttack();
        }

        if (_attack == 0) {
            _attackOneX += Time.deltaTime * (_attackOneRight ? 0.8f : -0.8f);
            // Moves 5% of the remaining gap each frame toward a target x that bounces between
            // about ±2.5 at 0.8 units per second.
            transform.position = Vector3.Lerp(transform.position,
                new Vector3(_attackOneX, 3), 0.05f);

            if (_attackOneX * (_attackOneRight ? 1 : -1) > 2.5f) {
                _attackOneRight = !_attackOneRight;
            }

            _attackOneTimer -= Time.deltaTime;
            if (_attackOneTimer <= 0) {
                _attackOneTimer = 1.5f;

                float ang = 0;
                for (int i = 0; i < 9; i++) {
                    LineBullet b = Instantiate(_bulletOne);
                    b.transform.position = transform.position;
                    // LineBullet adds Vel each frame, so the rings spread at 0.1 units per frame.
                    b.Vel = new Vector3(
                        0.1f * Mathf.Cos(ang), 0.1f * Mathf.Sin(ang));

                    ang += _attackOneAngleSep;
                }
            }
        } else if (_attack == 1) {
            _attackTwoAngle += Time.deltaTime * 1.5f;
            // The target orbits (0, 1.8) with radius 1.6 at 1.5 radians per second.
            transform.position = Vector3.Lerp(transform.position,
                new Vector3(1.6f * Mathf.Cos(_attackTwoAngle), 1.8f +
                    1.6f * Mathf.Sin(_attackTwoAngle)), 0.05f);

            _attackTwoTimer -= Time.deltaTime;
            if (_attackTwoTimer <= 0) {
                _attackTwoTimer = 2.4f;

                float ang = 0;
                for (int i = 0; i < 5; i++) {
                    // Each Bullet is placed 1.2 units from the boss, so the five form a pentagon.
                    Instantiate(_bulletTwo).transform.position =
                        transform.position + new Vector3(
                            1.2f * Mathf.Cos(ang), 1.2f * Mathf.Sin(ang));

                    ang += _attackTwoAngleSep;
                }
            }
        }
    }

    private void ChooseAttack() {
        if (_attack == -1) {
            _attack = 0;
        } else {
            _attack = (_attack + 1) % 2;
        }

        _attackTimer = 7.5f;
    }
}
