/*
 * Records which area bosses the player has beaten. The first time the fifth one is down, it shows
 * the victory text for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossKills : MonoBehaviour
{
    public bool boss1Killed = false;
    public bool boss2Killed = false;
    public bool boss3Killed = false;
    public bool boss4Killed = false;
    public bool boss5Killed = false;
    public GameObject victoryText;
    /// <summary>
    /// Keeps Update from starting Victory again on later frames.
    /// </summary>
    bool victoryScreenShown = false;

    // Update is called once per frame
    void Update()
    {
        if (boss5Killed && !victoryScreenShown) {
            victoryScreenShown = true;
            StartCoroutine(Victory());
        }
    }
    IEnumerator Victory() {
        victoryText.SetActive(true);
        yield return new WaitForSeconds(3);
        victoryText.SetActive(false);
    }
}
