using UnityEngine;

public class TitleSlideIn2 : MonoBehaviour
{
    [SerializeField]
    private Vector2 slideToHere;

    [SerializeField]
    private float speed;

    private Vector2 startPosition;
    private bool fired;
    private float timer;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = transform.position;
        fired = false;
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Same timing as TitleSlideIn. Lerp clamps t, so the object stays at slideToHere once
        // timer passes speed.
        if (fired)
        {
            transform.position = Vector3.Lerp(startPosition, slideToHere, timer / speed);
            timer += Time.deltaTime;
        }
    }

    /// <summary>
    /// Starts the slide. Calling it again has no further effect.
    /// </summary>
    public void TriggerSlide()
    {
        fired = true;
    }
}
