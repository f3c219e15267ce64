/*
 * After Timer seconds, loads the next scene by build index modulo 4, so index 3 wraps to 0, then
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    [SerializeField]
    public float Timer;
    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;

        if(Timer <= 0)
        {
            int nextScene = (SceneManager.GetActiveScene().buildIndex + 1) % 4;
            SceneManager.LoadSceneAsync(nextScene);
            Destroy(gameObject);
        }
    }
}
