using System.Collections.Generic;
using UnityEngine;

public class Drop : MonoBehaviour
{
    [SerializeField] private List<Sprite> sprites;
    private int partNumber;
    private float vel = 0.15f;

    private SpriteRenderer sr;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        // The integer upper bound is exclusive, so partNumber is 0 to 8 and sprites needs at least
        // nine entries.
        partNumber = Random.Range(0, 9);
        sr.sprite = sprites[partNumber];
    }

    // Update is called once per frame
    void Update()
    {
        // Starts rising at 0.15 per frame, decelerates, then falls at no more than 0.1 per frame.
        vel = Mathf.Max(-0.1f, vel - 0.35f * Time.deltaTime);
        transform.position += vel*Vector3.up;
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        //every PartHolder should be tagged Player
        collision.gameObject.GetComponent<PartHolder>().Give(partNumber);
        Destroy(gameObject);
    }
}
