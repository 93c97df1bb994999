/*
 * Passes an enemy's turn on to NormalEnemyTurn and holds the boss flag and area that HealthSystem
 * reads.
 */
using UnityEngine;

public class EnemyTurnHandler : MonoBehaviour {

    //declare variables
    public bool isBoss = false;
    public int enemyArea = 1;

    //define variables

    public void EnemyTurn() {
        gameObject.GetComponent<NormalEnemyTurn>().Turn();
    }
}
