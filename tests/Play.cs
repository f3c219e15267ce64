using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start's scenes on the stand-in's frame loop, as the start does.</summary>
static class Play {
    static Play() => Scenes.Start();

    public static int Scene => SceneManager.GetActiveScene().buildIndex;
    public static GameObject PlayerObject => GameObject.FindGameObjectWithTag("Player");
    public static PartHolder Parts => PlayerObject.GetComponent<PartHolder>();

    /// <summary>Loads a scene with the draws fixed, and runs its first frame.</summary>
    public static void Load(int scene) {
        SceneManager.LoadSceneAsync(scene);
        Engine.Frame();
        // Loaded twice, so that the last test's scene draws nothing after the seed.
        Random.InitState(7);
        SceneManager.LoadSceneAsync(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Run(float seconds, params KeyCode[] keys) {
        for (int i = 0; i < System.Math.Round(seconds * 60); i++) Engine.Frame(keys);
    }

    /// <summary>Runs until the condition holds, for at most the given seconds.</summary>
    public static bool RunUntil(System.Func<bool> condition, float seconds, params KeyCode[] keys) {
        for (int i = 0; i < seconds * 60; i++) {
            if (condition()) return true;
            Engine.Frame(keys);
        }
        return condition();
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeSelf);
    public static GameObject[] All(string name) => Engine.Objects.Where(g => g.name == name && g.activeSelf).ToArray();
    public static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

    /// <summary>Nothing can hit the player, for the tests that play a level for long.</summary>
    public static void Shield() => PlayerObject.GetComponent<Collider2D>().enabled = false;
}
