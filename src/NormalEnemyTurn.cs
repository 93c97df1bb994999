/*
 * Runs one attack turn for a battle enemy. Turn picks a coroutine by enemyArea; that coroutine
 * locks the player's battle buttons, plays an attack animation and waits for it. It then applies
 * defence-reduced damage to the player, refreshes the player's health bar and unlocks the buttons.
 * Area 1 enemies use animator triggers and parameters, while areas 2 to 5 are frozen in Start and
 * animated by jumping into a clip, running it for a fixed time, then parking it on a frame. Button
 * state is shared with BattleSystem through its UIObjects list.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class NormalEnemyTurn : MonoBehaviour
{
    public int damage = 0;
    /// <summary>
    /// Selects the attack routine in Turn. Values outside 1 to 5 start no coroutine, so the enemy
    /// never attacks.
    /// </summary>
    public int enemyArea;
    void Start()
    {
        // Areas 2 to 5 start frozen on their current frame, and their turn coroutines unfreeze the
        // animator only for the length of the attack.
        if (!(enemyArea == 1))
        {
            gameObject.GetComponent<Animator>().speed = 0;
        }
    }
    /// <summary>
    /// Returns at once and the attack plays out over the following frames in the coroutine, so
    /// damage has not yet been applied when Turn returns.
    /// </summary>
    public void Turn()
    {
        if (enemyArea == 1)
        {
            StartCoroutine(ActualTurn1());
        }
        if (enemyArea == 2)
        {
            StartCoroutine(ActualTurn2());
        }
        if (enemyArea == 3)
        {
            StartCoroutine(ActualTurn3());
        }
        if (enemyArea == 4)
        {
            StartCoroutine(ActualTurn4());
        }
        if (enemyArea == 5)
        {
            StartCoroutine(ActualTurn5());
        }
    }
    IEnumerator ActualTurn1()
    {
        // A defeated enemy skips its turn, as in areas 2 to 5.
        if (gameObject.GetComponent<HealthSystem>().currentHealth <= 0)
        {
            yield break;
        }
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
        {
            Object.GetComponent<Button>().interactable = false; //buttons turned off
        }
        gameObject.GetComponent<Animator>().SetTrigger("Attack");
        // The 0.6 second wait lets the attack animation play before damage lands; AnimState 1 then
        // returns the enemy to idle.
        yield return new WaitForSeconds(0.6f);
        gameObject.GetComponent<Animator>().SetInteger("AnimState", 1); //idle animation
        // Damage is reduced by both defence and playerDefence: damage 10 with defence 2 and
        // playerDefence 3 calls DealDamage(5).
        player.GetComponent<HealthSystem>().DealDamage(damage - (player.GetComponent<HealthSystem>().defence + player.GetComponent<HealthSystem>().playerDefence));
        // The health bar is set from currentHealth after DealDamage has changed it, so this order
        // must stay.
        player.GetComponent<BattleSystem>().PlayerHealthBar.GetComponent<HealthBar>().SetHealth(player.GetComponent<HealthSystem>().currentHealth);
        foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
        {
            // Buttons come back only after damage is applied, so the player cannot act while the
            // enemy's attack is in progress.
            Object.GetComponent<Button>().interactable = true; //buttons turned on
        }
    }
    IEnumerator ActualTurn2()
    {
        if(gameObject.GetComponent<HealthSystem>().currentHealth > 0)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = false; //buttons turned off
            }
            // Jumps to 40% through the clip and unfreezes it, so the 1.2 second wait shows the
            // clip playing from that point.
            gameObject.GetComponent<Animator>().Play("Mushromm_anim", 0, 0.4f);
            gameObject.GetComponent<Animator>().speed = 1;
            yield return new WaitForSeconds(1.2f);
            // Rewinds to the start of the clip and freezes it again, leaving the enemy on a still
            // frame until its next turn.
            gameObject.GetComponent<Animator>().Play("Mushromm_anim", 0, 0.0f);
            gameObject.GetComponent<Animator>().speed = 0;
            player.GetComponent<HealthSystem>().DealDamage(damage - (player.GetComponent<HealthSystem>().defence + player.GetComponent<HealthSystem>().playerDefence));
            player.GetComponent<BattleSystem>().PlayerHealthBar.GetComponent<HealthBar>().SetHealth(player.GetComponent<HealthSystem>().currentHealth);
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = true; //buttons turned on
            }
        }
    }
    IEnumerator ActualTurn3()
    {
        if (gameObject.GetComponent<HealthSystem>().currentHealth > 0)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = false; //buttons turned off
            }
            // Same approach as area 2 with this clip: start at 50%, play for 1.4 seconds, then
            // park on frame 0.
            gameObject.GetComponent<Animator>().Play("Flyingeye_anim", 0, 0.5f);
            gameObject.GetComponent<Animator>().speed = 1;
            yield return new WaitForSeconds(1.4f);
            gameObject.GetComponent<Animator>().Play("Flyingeye_anim", 0, 0.0f);
            gameObject.GetComponent<Animator>().speed = 0;
            player.GetComponent<HealthSystem>().DealDamage(damage - (player.GetComponent<HealthSystem>().defence + player.GetComponent<HealthSystem>().playerDefence));
            player.GetComponent<BattleSystem>().PlayerHealthBar.GetComponent<HealthBar>().SetHealth(player.GetComponent<HealthSystem>().currentHealth);
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = true; //buttons turned on
            }
        }
    }
    IEnumerator ActualTurn4()
    {
        if (gameObject.GetComponent<HealthSystem>().currentHealth > 0)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = false; //buttons turned off
            }
            // Start at 50%, play for 0.9 seconds, then park on frame 0.
            gameObject.GetComponent<Animator>().Play("Goblin_anim", 0, 0.5f);
            gameObject.GetComponent<Animator>().speed = 1;
            yield return new WaitForSeconds(0.9f);
            gameObject.GetComponent<Animator>().Play("Goblin_anim", 0, 0.0f);
            gameObject.GetComponent<Animator>().speed = 0;
            player.GetComponent<HealthSystem>().DealDamage(damage - (player.GetComponent<HealthSystem>().defence + player.GetComponent<HealthSystem>().playerDefence));
            player.GetComponent<BattleSystem>().PlayerHealthBar.GetComponent<HealthBar>().SetHealth(player.GetComponent<HealthSystem>().currentHealth);
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = true; //buttons turned on
            }
        }
    }
    IEnumerator ActualTurn5()
    {
        if (gameObject.GetComponent<HealthSystem>().currentHealth > 0)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = false; //buttons turned off
            }
            // Area 5 uses the Idle state instead: start at 30%, play for 1.6 seconds, then freeze
            // at 20% rather than at the start.
            gameObject.GetComponent<Animator>().Play("Idle", 0, 0.3f);
            gameObject.GetComponent<Animator>().speed = 1;
            yield return new WaitForSeconds(1.6f);
            gameObject.GetComponent<Animator>().Play("Idle", 0, 0.2f);
            gameObject.GetComponent<Animator>().speed = 0;
            // Uses the same defence-reduced damage as the other areas, so a changed formula must
            // be kept in step across all five routines.
            player.GetComponent<HealthSystem>().DealDamage(damage - (player.GetComponent<HealthSystem>().defence + player.GetComponent<HealthSystem>().playerDefence));
            player.GetComponent<BattleSystem>().PlayerHealthBar.GetComponent<HealthBar>().SetHealth(player.GetComponent<HealthSystem>().currentHealth);
            foreach (GameObject Object in player.GetComponent<BattleSystem>().UIObjects)
            {
                Object.GetComponent<Button>().interactable = true; //buttons turned on
            }
        }
    }
}
