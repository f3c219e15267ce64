using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Escape loads the scene at build index 0.
/// </summary>
public class ManualRestarter : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadSceneAsync(0);
        }
    }
}
