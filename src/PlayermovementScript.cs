/*
 * Moves the player from the horizontal and vertical input axes when not in battle, paused or in a
 * shop. While moving, each physics step rolls for a random encounter, which spawns the current
 * area's enemy and hands it to BattleSystem.
 */
using System.Collections.Generic;
using UnityEngine;
public class PlayermovementScript : MonoBehaviour
{
    public float MoveSpeed;
    private float movementSpeed = 5;
    public int encounterThreshold;
    private bool inBattle = false;
    public bool paused = false;
    public bool inShop = false;
    public  List<GameObject> enemyGameObjects;

    private void FixedUpdate()
    {
        // Undoes any rotation each step so the character stays upright.
        transform.rotation = Quaternion.Euler(0, 0, 0);
        if (inBattle == false && paused == false && inShop == false)
        {
            float moveHorizontal = Input.GetAxis("Horizontal");
            float moveVertical = Input.GetAxis("Vertical");
            if (moveHorizontal != 0 || moveVertical != 0)
            {
                gameObject.GetComponent<Animator>().Play("Run");
                // Random.Range with ints excludes the upper bound, giving 1 to 999. With
                // encounterThreshold 990, only 991 to 999 trigger, about 0.9% per moving step.
                int randomValue = Random.Range(1, 1000);
                if (randomValue > encounterThreshold && inBattle == false)
                {
                    // Set before spawning so later steps cannot start a second battle.
                    inBattle = true;
                    GameObject enemy;
                    // currentArea is used directly as the list index, so enemyGameObjects must
                    // hold an entry for every area value.
                    enemy = enemyGameObjects[gameObject.GetComponent<AreaSelection>().currentArea];
                    GameObject battleEnemy = Instantiate(enemy);
                    battleEnemy.transform.position = gameObject.transform.position - gameObject.GetComponent<BattleSystem>().offset;
                    gameObject.GetComponent<BattleSystem>().StartInitiateBattleCoroutine(battleEnemy);
                }
            }
            if(moveHorizontal == 0 && moveVertical == 0)
            {
                gameObject.GetComponent<Animator>().Play("Idle");
            }
            transform.position = transform.position + new Vector3(moveHorizontal * movementSpeed * Time.deltaTime, moveVertical * movementSpeed * Time.deltaTime, 0);
        }
    }
    public void BattleMode()
    {
        inBattle = true;
        gameObject.GetComponent<Animator>().Play("Idle");
    }
    public void EndBattleMode()
    {
        inBattle = false;
    }
}
