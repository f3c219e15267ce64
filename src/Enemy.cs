/*
 * Enemy with health scaled up six times at Awake, contact damage to the player and off-screen
 * cleanup. Damage lowers health and, on reaching zero, Kill reports the kill and its worth to the
 * KillCounter held by the object tagged Singleton, optionally spawns a SceneChanger with its Timer
 * set to 2.25, and destroys the object.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class Enemy : MonoBehaviour
{
    [SerializeField] private int _worth = 1;
    [SerializeField] private int _health = 1;

    [SerializeField] private SceneChanger _sceneChanger;

    private Singleton _singleton;
    private SpriteRenderer _sr;

    [SerializeField] private bool _onlyBottom;
    private float _destroyImmunity = 2f;
    private bool _killed;

    private void Awake()
    {
        // E.g. an inspector health of 1 takes six points of damage.
        _health *= 6;
        _sr = GetComponent<SpriteRenderer>();
        _singleton = GameObject.FindGameObjectWithTag("Singleton").GetComponent<Singleton>();
    }

    private void Update()
    {
        // The first two seconds skip the off-screen check, so enemies spawning outside the view
        // are not removed at once.
        if (_destroyImmunity > 0)
        {
            _destroyImmunity -= Time.deltaTime;
        }
        else
        {
            float xMin = transform.position.x - _sr.bounds.extents.x;
            float xMax = transform.position.x + _sr.bounds.extents.x;

            float yMin = transform.position.y - _sr.bounds.extents.y;
            float yMax = transform.position.y + _sr.bounds.extents.y;

            // The object is destroyed only once its whole sprite bounds are past the edge;
            // _onlyBottom checks only the bottom edge.
            if (_onlyBottom ? yMax < -6f : xMax < -4.6 ||
                                            xMin > 4.6 ||
                                            yMax < -6f ||
                                            yMin > 6f)
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other == _singleton.PlayerCollider)
        {
            _singleton.PlayerComponent.Damage();
        }
    }

    public void Damage(int amount)
    {
        _health -= amount;

        // Destroy only takes effect at the end of the frame, so damage after death in the same
        // frame must not call Kill again.
        if (_health <= 0 && !_killed)
        {
            Kill();
        }
    }

    private void Kill()
    {
        _killed = true;
        _singleton.KillCounter.OnKill(transform.position, _worth);
        
        if (_sceneChanger != null)
        {
            Instantiate(_sceneChanger).Timer = 2.25f;
        }

        Destroy(gameObject);
    }
}
