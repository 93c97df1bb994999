/*
 * Each frame, removes this enemy once the player's BossKills marks the boss of its area as killed,
 * so an area's remaining enemies vanish after its boss falls.
 */
using UnityEngine;

public class BossSuicide : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // The area here comes from NormalEnemyTurn, not from the EnemyTurnHandler field of the
        // same name that HealthSystem reads when it sets these flags; both must agree for a match.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss1Killed == true && gameObject.GetComponent<NormalEnemyTurn>().enemyArea == 1) {
            Destroy(gameObject);
        }
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss2Killed == true && gameObject.GetComponent<NormalEnemyTurn>().enemyArea == 2) {
            Destroy(gameObject);
        }
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss3Killed == true && gameObject.GetComponent<NormalEnemyTurn>().enemyArea == 3) {
            Destroy(gameObject);
        }
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss4Killed == true && gameObject.GetComponent<NormalEnemyTurn>().enemyArea == 4) {
            Destroy(gameObject);
        }
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss5Killed == true && gameObject.GetComponent<NormalEnemyTurn>().enemyArea == 5) {
            Destroy(gameObject);
        }
    }
}
