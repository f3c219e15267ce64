/*
 * Boss that glides from its spawn point to (0, 3.13) over one second, then stays there and
 * alternates between two attacks through ChooseAttack. Attack 0 fires volleys of up to three
 * jittered Bullets every half second, 30 volleys in all; attack 1 fires a single fan of three
 * LineBullets and switches straight back.
 */
using UnityEngine;

public class Beast : MonoBehaviour {
    [SerializeField] private Bullet _bulletOne;
    [SerializeField] private LineBullet _bulletTwo;

    /// <summary>
    /// Stays -1 until the entry finishes; ChooseAttack then sets 0 and afterwards toggles between 0
    /// and 1.
    /// </summary>
    private int _attack = -1;

    private float _attackOneX;
    private int _attackOneBullet;
    private bool _attackOneRight = true;
    private float _attackOneTimer;

    private static float _attackTwoAngleSep = Mathf.PI / 11.5f;
    private float _attackTwoTimer;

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
                Vector3.Lerp(_startPos, new Vector3(0, 3.13f), Mathf.Min(1, _enterTimer));

            if (_enterTimer >= 1) {
                ChooseAttack();
            }
        } else {
            transform.position = new Vector3(0, 3.13f);
            if (_attack == 0) {
                _attackOneX += Time.deltaTime * (_attackOneRight ? 0.8f : -0.8f);

                if (_attackOneX * (_attackOneRight ? 1 : -1) > 2.5f) {
                    _attackOneRight = !_attackOneRight;
                }

                _attackOneTimer -= Time.deltaTime;
                if (_attackOneTimer <= 0) {
                    // The timer is left at 0.5 when attack 0 ends, so the next attack-0 phase
                    // waits half a second before its first volley.
                    _attackOneTimer = 0.5f;

                    for (int i = -1; i < 2; i++) {
                        // Each of the three lanes, 2 units apart, fires with 75% chance and up to
                        // 0.5 units of jitter on each axis.
                        if (Random.Range(0f, 1f) >= 0.25f) {
                            Instantiate(_bulletOne).transform.position = transform.position + Vector3.right * 2 * i +
                                new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f));
                        }
                    }

                    if (++_attackOneBullet >= 30) {
                        ChooseAttack();
                    }
                }
            } else if (_attack == 1) {
                _attackTwoTimer -= Time.deltaTime;
                if (_attackTwoTimer <= 0) {
                    // ChooseAttack follows at once, so this delay only postpones the volley of the
                    // next attack-1 phase.
                    _attackTwoTimer = Random.Range(0.2f, 0.4f);

                    // With zero jitter the directions are 3π/2 − π/4, 3π/2 + π/11.5 and 3π/2 + π/4
                    // + 2π/11.5, because ang grows by the separation after each shot.
                    float ang = 3 * Mathf.PI / 2 + Random.Range(0f, 0.025f);
                    for (int i = -1; i < 2; i++) {
                        LineBullet b = Instantiate(_bulletTwo);
                        float angle = ang + i * Mathf.PI / 4;
                        Vector3 point = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle));

                        b.transform.position = transform.position + 0.5f * point;
                        // LineBullet adds Vel every frame, so this is 0.05 units per frame.
                        b.Vel = 0.05f * point;

                        ang += _attackTwoAngleSep;
                    }

                    ChooseAttack();
                }
            }
        }
    }

    private void ChooseAttack() {
        _attackOneBullet = 0;

        if (_attack == -1) {
            _attack = 0;
        } else {
            _attack = (_attack + 1) % 2;
        }
    }
}
