/*
 * Tracks health for the player and for enemies and bosses, which all use this component.
 * DealDamage subtracts the amount. At zero or below, an Enemy or Boss rewards the player with gold
 * and xp, ends the battle, marks a boss of areas 1 to 5 as killed in BossKills and starts Die. The
 * Player instead hands over to BattleSystem.PlayerDeath. Full health is maxHealth plus
 * maxPlayerHealth.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthSystem : MonoBehaviour {
    //declare variables
    public float currentHealth;
    public float maxHealth = 0;
    /// <summary>
    /// Added to maxHealth for full health; the escape menu and the player health bar use the same
    /// sum.
    /// </summary>
    public int maxPlayerHealth = 0;
    public int gold = 0; //the amount of gold that this entity gives when the player kills it
    public int xp = 0; //the amount of xp that this entity gives when the player kills it
    /// <summary>
    /// Subtracted from the 10 damage of BattleSystem's enemy attack.
    /// </summary>
    public int defence = 0;
    public int playerDefence = 0;
    public int healthPotions = 0;
    /// <summary>
    /// Whichever BattleSystem FindObjectOfType returns; enemies use it to end the battle, the
    /// player to report death.
    /// </summary>
    BattleSystem battleSystem;

    //define variables
    void Start()
    {
        battleSystem = FindObjectOfType<BattleSystem>();
        // Example: maxHealth 80 and maxPlayerHealth 20 start at 100.
        currentHealth = maxHealth + maxPlayerHealth;
    }

    public void DealDamage(float damge) {
        currentHealth = currentHealth - damge;
        // Example: 8 health hit for 10 drops to -2, which counts as dead; exactly 0 does too.
        if (currentHealth <= 0 && (gameObject.tag == "Enemy" || gameObject.tag == "Boss")) { //If the health of entity receiving damage is less than 0 die
            GameObject.FindGameObjectWithTag("Player").GetComponent<GoldSystem>().currentGold = GameObject.FindGameObjectWithTag("Player").GetComponent<GoldSystem>().currentGold + gold;
            GameObject.FindGameObjectWithTag("Player").GetComponent<XPSystem>().AddXP(xp);
            // The battle ends before the boss flags are set and before Die's animation delay.
            battleSystem.EndBattle();
            // The flag is chosen by EnemyTurnHandler.enemyArea; a boss with an area outside 1 to 5
            // sets none.
            if (gameObject.GetComponent<EnemyTurnHandler>().isBoss == true && gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 1) {
                GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss1Killed = true;
            }
            if (gameObject.GetComponent<EnemyTurnHandler>().isBoss == true && gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 2) {
                GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss2Killed = true;
            }
            if (gameObject.GetComponent<EnemyTurnHandler>().isBoss == true && gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 3) {
                GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss3Killed = true;
            }
            if (gameObject.GetComponent<EnemyTurnHandler>().isBoss == true && gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 4) {
                GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss4Killed = true;
            }
            if (gameObject.GetComponent<EnemyTurnHandler>().isBoss == true && gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 5) {
                GameObject.FindGameObjectWithTag("Player").GetComponent<BossKills>().boss5Killed = true;
            }
            StartCoroutine(Die());
        }
        // Player death grants no reward and does not destroy the object; PlayerDeath restores its
        // health.
        if (currentHealth <= 0 && gameObject.tag == "Player") {
            battleSystem.PlayerDeath();
        }
    }

    public void DrinkHealthPotion() {
        // Refills to the same full sum as Start; the count is not checked here, and the escape
        // menu disables the button at zero.
        currentHealth = maxPlayerHealth + maxHealth;
        healthPotions--;
    }

    IEnumerator Die() {
        // Areas 2 to 5 jump their animator to 80% of a named state at normal speed and are
        // destroyed after 0.5 s; area 1 uses its Death trigger and waits 1 s. An area outside 1 to
        // 5 matches no branch and is not destroyed here.
        if (gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 5) {
            gameObject.GetComponent<Animator>().speed = 1;
            gameObject.GetComponent<Animator>().Play("Idle", 0, 0.8f);
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }
        if (gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 2) {
            gameObject.GetComponent<Animator>().speed = 1;
            gameObject.GetComponent<Animator>().Play("Mushromm_anim", 0, 0.8f);
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }
        if (gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 3) {
            gameObject.GetComponent<Animator>().speed = 1;
            gameObject.GetComponent<Animator>().Play("Flyingeye_anim", 0, 0.8f);
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }
        if (gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 4) {
            gameObject.GetComponent<Animator>().speed = 1;
            gameObject.GetComponent<Animator>().Play("Goblin_anim", 0, 0.8f);
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }
        if (gameObject.GetComponent<EnemyTurnHandler>().enemyArea == 1) {
            gameObject.GetComponent<Animator>().SetTrigger("Death");
            yield return new WaitForSeconds(1f);
            Destroy(gameObject);
        }
    }
}
