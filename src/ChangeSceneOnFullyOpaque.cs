using UnityEngine;

public class ChangeSceneOnFullyOpaque : MonoBehaviour
{
    private SpriteRenderer sr;

    bool once ;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        once = false;
    }

    // Update is called once per frame
    void Update()
    {
        // once keeps the async load from being started again on every later frame at full alpha.
        if (sr.color.a >= 1 && !once) {
            // Loads the next scene in build order.
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex+1);
            once = true;
        }
    }
}
