/*
 * Gives other scripts the player's Player component, its Collider2D and a KillCounter; the player
 * properties are set in Awake and are null if read before that.
 */
using UnityEngine;

public class Singleton : MonoBehaviour
{
    public Player PlayerComponent { get; private set; }

    public Collider2D PlayerCollider { get; private set; }

    [SerializeField]
    private KillCounter _killCounter;
    public KillCounter KillCounter { get { return _killCounter; } }

    [SerializeField]
    private GameObject _playerObject;
    private void Awake()
    {
        PlayerComponent = _playerObject.GetComponent<Player>();

        PlayerCollider = _playerObject.GetComponent<Collider2D>();
    }
}
