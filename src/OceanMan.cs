/*
 * Boss that glides to (0, 3.96) over one second, then stays there and alternates between two
 * attacks through ChooseAttack. Attack 0 fires a sweeping stream of 56 LineBullets, one every 0.1
 * seconds; attack 1 fires ten random partial rings of LineBullets, after which the cycle repeats.
 */
using UnityEngine;

public class OceanMan : MonoBehaviour {
    [SerializeField] private LineBullet _bulletOne;
    [SerializeField] private LineBullet _bulletTwo;

    /// <summary>
    /// 23 steps of π/11.5 make exactly one full circle.
    /// </summary>
    private static float _attackTwoAngleSep = Mathf.PI / 11.5f;

    private int _attack = -1;

    private float _attackOneX;
    private int _attackOneBullet;
    private bool _attackOneRight = true;
    private float _attackOneTimer;

    private float _attackTwoTimer;
    private int _attackTwoShots;

    private float _enterTimer;
    private Vector3 _startPos;

    // Start is called before the first frame update
    private void Start() {
        _startPos = transform.position;
    }

    private void Update() {
        if (_enterTimer < 1) {
            _enterTimer += Time.deltaTime;

            transform.position =
                Vector3.Lerp(_startPos, new Vector3(0, 3.96f), Mathf.Min(1, _enterTimer));

            if (_enterTimer >= 1) {
                ChooseAttack();
            }
        } else {
            transform.position = new Vector3(0, 3.96f);
            if (_attack == 0) {
                _attackOneX += Time.deltaTime * (_attackOneRight ? 0.8f : -0.8f);

                if (_attackOneX * (_attackOneRight ? 1 : -1) > 2.5f) {
                    _attackOneRight = !_attackOneRight;
                }

                _attackOneTimer -= Time.deltaTime;
                if (_attackOneTimer <= 0) {
                    _attackOneTimer = 0.1f;

                    LineBullet b = Instantiate(_bulletOne);
                    b.transform.position = transform.position;

                    // The step count falls from 14 to 1 over the first 14 shots, then rises from 0
                    // to 13, so the angle swings from −π toward −3π/16 and then from −π/8 back to
                    // −15π/16; 56 shots make two such sweeps.
                    float angle = -Mathf.PI / 8 -
                        Mathf.PI / 16 * (_attackOneBullet % 28 >= 14 ?
                        _attackOneBullet % 14 : 14 - _attackOneBullet % 14);

                    // LineBullet adds Vel each frame, so this is 0.075 units per frame.
                    b.Vel = 0.075f * new Vector3(Mathf.Cos(angle), Mathf.Sin(angle));

                    if (++_attackOneBullet >= 56) {
                        ChooseAttack();
                    }
                }
            } else if (_attack == 1) {
                _attackTwoTimer -= Time.deltaTime;
                if (_attackTwoTimer <= 0) {
                    _attackTwoTimer = Random.Range(0.2f, 0.4f);

                    // A random start angle rotates each ring, and each of the 23 slots fires with
                    // 50% chance, leaving random gaps.
                    float ang = Random.Range(0f, 2 * Mathf.PI);
                    for (int i = 0; i < 23; i++) {
                        if (Random.Range(0f, 1f) < 0.5f) {
                            LineBullet b = Instantiate(_bulletTwo);
                            Vector3 point = new Vector3(Mathf.Cos(ang), Mathf.Sin(ang));
    
                            // Spawned 0.5 units out along its direction and moving at 0.04 units
                            // per frame.
                            b.transform.position = transform.position + 0.5f * point;
                            b.Vel = 0.04f * point;
                        }

                        ang += _attackTwoAngleSep;
                    }

                    if (++_attackTwoShots >= 10) {
                        ChooseAttack();
                    }
                }
            }
        }
    }

    private void ChooseAttack() {
        // Both counters restart on every switch, so each attack phase runs its full count.
        _attackOneBullet = 0;
        _attackTwoShots = 0;

        if (_attack == -1) {
            _attack = 0;
        } else {
            _attack = (_attack + 1) % 2;
        }
    }
}
