/*
 * Moves the title to slideToHere when a key is pressed, jumps it there on a second press, and then
 * fades a sprite to black on a later press.
 */
using UnityEngine;

public class TitleSlideIn : MonoBehaviour
{
    [SerializeField]
    private Vector2 slideToHere;

    [SerializeField]
    private float speed;
    
    [SerializeField]
    private AudioSource _bgm;

    private Vector2 startPosition;
    private bool fired;
    private bool fading;
    private bool done;
    private float timer;
    private float fadeTimer;

    [SerializeField]
    private SpriteRenderer fadeToBlack;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = transform.position;
        fired = false;
        done = false;
        timer = 0;
        fading = false;
        fadeTimer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The checks run in this order so that one press does one thing: the press that sets done
        // does not also start the fade, and the press that sets fired does not also skip the
        // slide.
        if (Input.anyKeyDown && done)
        {
            fading = true;
        }

        if (Input.anyKeyDown && fired && !done)
        {
            transform.position = slideToHere;
            done = true;
        }

        if (Input.anyKeyDown && !fired && !done)
        {
            fired = true;
        }

        if (fired && !done)
        {
            // speed works as a duration in seconds: with speed 2, the title is halfway after one
            // second.
            transform.position = Vector3.Lerp(startPosition, slideToHere, timer / speed);
            timer += Time.deltaTime;
            if (((Vector2)transform.position - slideToHere).magnitude < 0.0001)
            {
                done = true;
            }
        }

        if (fading && fadeToBlack != null)
        {
            fadeToBlack.color = new Color(fadeToBlack.color.r, fadeToBlack.color.g, fadeToBlack.color.b,
                Mathf.Lerp(0f, 1f, fadeTimer));
            fadeTimer += Time.deltaTime;
        }
    }
}
