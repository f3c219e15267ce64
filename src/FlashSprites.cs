/*
 * Cycles a SpriteRenderer through the sprites list, showing each for about flashTime seconds and
 * wrapping back to the first after the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlashSprites : MonoBehaviour
{
    [SerializeField]
    private float flashTime;
    private float currentFlashTime;
    private int currentIndex;
    [SerializeField]
    private List<Sprite> sprites;
    SpriteRenderer sr;
    // Start is called before the first frame update
    void Start()
    {
        currentFlashTime = flashTime;
        currentIndex = 0;
        sr = GetComponent<SpriteRenderer>();
        sr.sprite = sprites[currentIndex];
    }

    // Update is called once per frame
    void Update()
    {
        // The timer is not decremented on the frame it swaps, so each sprite stays up for
        // flashTime plus roughly one frame.
        if(currentFlashTime <= 0)
        {
            // The modulo wraps the index, so three sprites run 0, 1, 2, 0; the list needs at least
            // one entry, as Start already shows index 0.
            currentIndex = (currentIndex + 1) % sprites.Count;
            sr.sprite = sprites[currentIndex];
            currentFlashTime = flashTime;
        }
        else
        {
            currentFlashTime -= Time.deltaTime;
        }
    }
}
