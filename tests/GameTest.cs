using System.IO;
using UnityEngine;
using Xunit;

// The scene, the frame loop and PlayerPrefs are shared by the whole program, as in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene afresh for each test, with its saves in a file of its own outside the
/// checkout, and no ambushes unless a test asks for one.
/// </summary>
public abstract class GameTest : System.IDisposable {

    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid() + ".txt");
    protected GameObject player;

    protected GameTest() {
        PlayerPrefs.path = prefsFile;
        player = new GameScene().player;
        player.GetComponent<PlayermovementScript>().encounterThreshold = 999;
    }

    public void Dispose() {
        File.Delete(prefsFile);
    }

    protected static string Do(string line) {
        return Commands.Do(line);
    }

    protected static GameObject Find(string name) {
        return Commands.Find(name);
    }

    protected static string Shown(string name) {
        return Find(name).GetComponent<TMPro.TextMeshProUGUI>().text;
    }

    protected static bool Clickable(string name) {
        return Find(name).activeInHierarchy && Find(name).GetComponent<UnityEngine.UI.Button>().interactable;
    }

    /// <summary>
    /// Walks into Enemy1, or Boss1 below it, and waits out the banner.
    /// </summary>
    protected static void StartBattle(bool boss) {
        Do("move 1 0 1");
        Do(boss ? "move 0 -1 1" : "move 0 1 1");
        Do("wait 1.1");
    }
}
