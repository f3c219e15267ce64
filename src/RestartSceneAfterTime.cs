/*
 * Counts Timer down and, once it reaches zero, reloads the active scene and removes itself so the
 * load starts only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartSceneAfterTime : MonoBehaviour
{
    [SerializeField]
    public float Timer;
    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;

        if(Timer <= 0)
        {
            SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
            Destroy(gameObject);
        }
    }
}
