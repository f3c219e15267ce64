/*
 * Spawns _enemyCount copies of _enemy as active children, one every _delay seconds, then removes
 * itself once its child count falls back to what it had at Awake, that is once all spawned
 * children are gone.
 */
using UnityEngine;

public class MultiSpawner : MonoBehaviour
{
    [SerializeField] private float _delay = 0.25f;
    [SerializeField] private float _enemyCount = 5;

    [SerializeField] private GameObject _enemy;
    private float _timeToSpawn;
    private float _origChildCount;

    private void Awake()
    {
        _timeToSpawn = _delay;
        _origChildCount = transform.childCount;
    }

    private void Update()
    {
        if (_enemyCount == 0)
        {
            if (transform.childCount == _origChildCount)
            {
                Destroy(this);
            }
        }
        else // Spawn
        {
            _timeToSpawn -= Time.deltaTime;

            // It's a while loop instead of an if because the delay might skip a spawn
            while (_timeToSpawn < 0 && _enemyCount > 0)
            {
                // Adding rather than resetting keeps the spacing; e.g. delay 0.25 and a 0.6 s
                // frame spawn two.
                _timeToSpawn += _delay;

                GameObject enemy = Instantiate(_enemy, transform);
                enemy.SetActive(true);

                _enemyCount--;
            }
        }
    }
}
