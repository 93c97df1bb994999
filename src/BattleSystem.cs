/*
 * Runs the player's turn-based battles. A battle starts when the player touches an object tagged
 * Enemy, or when StartInitiateBattleCoroutine is called. InitiateBattle stores the foe in
 * currentEnemy, places both fighters, switches camera and movement into battle mode and then shows
 * the battle UI. The attack coroutines disable the UIObjects buttons, deal damage through the
 * enemy's HealthSystem and hand the turn to its EnemyTurnHandler. EndBattle and PlayerDeath undo
 * the setup, and the paused and inShop flags, set by other scripts, block new battles and basic
 * attacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleSystem : MonoBehaviour {

    //decalre variables
    NewCameraMovement newCameraMovement;
    PlayermovementScript playerMovementScript;
    public float playerAttackDamage = 0f;
    public float playerMagicDamage = 0f;
    public int swordAttackDamage = 0;
    /// <summary>
    /// Set by EscapeMenuScripts while its pause menu is open; checked before a battle starts and
    /// before a basic attack.
    /// </summary>
    public bool paused = false;
    public bool inShop = false;
    /// <summary>
    /// Also the mana bar's maximum, and the value DrinkManaPotion refills to.
    /// </summary>
    public int maxMana = 100;
    public int manaPotions = 0;
    /// <summary>
    /// Added to the enemy's position to place the player beside it when a battle starts.
    /// </summary>
    public Vector3 offset;
    public GameObject BattleCanvas;
    /// <summary>
    /// True from the start of InitiateBattle until EndBattle, so a second collision cannot start
    /// another battle.
    /// </summary>
    bool InBattle;
    public float InitiateBattleMove;
    public GameObject battleBeginText;
    /// <summary>
    /// Every loop here reads a Button component from each of these, so each entry must carry one.
    /// </summary>
    public List<GameObject> UIObjects;
    public GameObject PlayerHealthBar;
    public GameObject EnemyHealthBar;
    public GameObject BossHealthBar;
    public GameObject PlayerManaBar;
    public GameObject MagicBolt;
    public GameObject MagicBoltButton;
    public GameObject currentEnemy;
    Vector3 enemyPosition;
    public int currentMana;
    public int magicDamageMultiplier;

    //define variables
    void Start() {
        newCameraMovement = FindObjectOfType<NewCameraMovement>();
        playerMovementScript = FindObjectOfType<PlayermovementScript>();
        InBattle = false;
        BattleCanvas.gameObject.SetActive(false);
        currentMana = maxMana;
    }

    void Update() {
        // 25 is the cost of one bolt in MagicBoltSend, so below it the bolt button is turned off.
        if (currentMana < 25) {
            MagicBoltButton.GetComponent<Button>().interactable = false;
        }
    }

    void FixedUpdate() {

    }

    public void DrinkManaPotion() {
        // Refills to maxMana whatever the current amount and does not check manaPotions; the
        // escape menu disables its button at full mana or with no potions left.
        currentMana = maxMana;
        manaPotions--;
    }

    void OnCollisionEnter2D(Collision2D collision) {
        // Only the Enemy tag starts a battle on contact; any other object has to be passed to
        // StartInitiateBattleCoroutine.
        if (collision.gameObject.tag == "Enemy" && InBattle == false && paused == false && inShop == false) {
            StartCoroutine(InitiateBattle(collision.gameObject));
        }
    }

    public void StartInitiateBattleCoroutine(GameObject gameobject) {
        StartCoroutine(InitiateBattle(gameobject));
    }

    public void MagicBoltSendCoroutine() {
        StartCoroutine(MagicBoltSend());
    }

    IEnumerator MagicBoltSend() {
        // With under 25 mana the coroutine ends at once, without disabling any buttons.
        if (currentMana >= 25) {
            GameObject sentMagicBolt = Instantiate(MagicBolt);
            sentMagicBolt.transform.position = transform.position;
            foreach (GameObject gameObject in UIObjects) {
                gameObject.GetComponent<Button>().interactable = false;
            }
            // Example: 100 mana becomes 75, so a full bar pays for four bolts.
            currentMana = currentMana - 25;
            PlayerManaBar.GetComponent<HealthBar>().SetHealth(currentMana);
            // Damage is playerMagicDamage plus level times magicDamageMultiplier, e.g. 5 + 3 × 4 =
            // 17; the bolt is given this value and the same sum is dealt after the wait.
            sentMagicBolt.GetComponent<MagicBolt>().magicDamage = playerMagicDamage + gameObject.GetComponent<XPSystem>().currentLVL * magicDamageMultiplier;
            yield return new WaitForSeconds(1.8f);
            currentEnemy.GetComponent<HealthSystem>().DealDamage(playerMagicDamage + gameObject.GetComponent<XPSystem>().currentLVL * magicDamageMultiplier);
            EnemyHealthBar.GetComponent<HealthBar>().SetHealth(currentEnemy.GetComponent<HealthSystem>().currentHealth);
            if (currentEnemy.gameObject != null) {
                currentEnemy.GetComponent<EnemyTurnHandler>().EnemyTurn();
            }
        }
    }

    IEnumerator InitiateBattle(GameObject enemy) {
        currentEnemy = enemy;
        InBattle = true;
        BattleCanvas.gameObject.SetActive(true);
        gameObject.transform.position = currentEnemy.transform.position + offset;
        // Kept so that PlayerDeath can put a surviving enemy back before it is lifted again.
        enemyPosition = currentEnemy.transform.position;
        // Subtracting a negative y moves the enemy up: in area 2 an enemy at y = 2 ends at y = 3.
        // Enemies of area 1 or any other area stay where they are.
        if (currentEnemy.GetComponent<NormalEnemyTurn>().enemyArea == 2) {
            currentEnemy.transform.position = currentEnemy.transform.position - new Vector3(0, -1);
        }
        if (currentEnemy.GetComponent<NormalEnemyTurn>().enemyArea == 3) {
            currentEnemy.transform.position = currentEnemy.transform.position - new Vector3(0, -0.65f);
        }
        if (currentEnemy.GetComponent<NormalEnemyTurn>().enemyArea == 4) {
            currentEnemy.transform.position = currentEnemy.transform.position - new Vector3(0, -1.25f);
        }
        if (currentEnemy.GetComponent<NormalEnemyTurn>().enemyArea == 5) {
            currentEnemy.transform.position = currentEnemy.transform.position - new Vector3(0, -1f);
        }
        // Camera and movement switch to battle mode before the 1.1 s banner, and the buttons
        // appear only after it.
        newCameraMovement.BattleMode();
        playerMovementScript.BattleMode();
        battleBeginText.SetActive(true);
        yield return new WaitForSeconds(1.1f);
        battleBeginText.SetActive(false);
        InitiateBattleUI();
    }

    public void EndBattle() {
        // Buttons are made interactable before being hidden, so none stays disabled from the last
        // attack when they are shown again.
        foreach (GameObject Ui in UIObjects) {
            Ui.GetComponent<Button>().interactable = true;
        }
        InBattle = false;
        BattleCanvas.gameObject.SetActive(false);
        newCameraMovement.EndBattleMode();
        playerMovementScript.EndBattleMode();
        foreach (GameObject Ui in UIObjects) {
            Ui.SetActive(false);
        }
        gameObject.GetComponent<Animator>().Play("Idle");
        PlayerHealthBar.SetActive(false);
        PlayerManaBar.SetActive(false);
        EnemyHealthBar.SetActive(false);
        BossHealthBar.SetActive(false);
    }

    /// <summary>
    /// Restores the enemy to full health and its place, sends the player to the origin with half of
    /// maxHealth, then ends the battle.
    /// </summary>
    public void PlayerDeath() {
        currentEnemy.GetComponent<HealthSystem>().currentHealth = currentEnemy.GetComponent<HealthSystem>().maxHealth;
        currentEnemy.transform.position = enemyPosition;
        gameObject.transform.position = new Vector3(0, 0);
        // Example: maxHealth 100 gives 50, while the health bar's maximum also counts
        // maxPlayerHealth.
        gameObject.GetComponent<HealthSystem>().currentHealth = gameObject.GetComponent<HealthSystem>().maxHealth / 2.0f;
        // Area 1 enemies go back to AnimState 0, undoing the 1 that EnemyTurn sets after its
        // attack.
        if (currentEnemy.GetComponent<NormalEnemyTurn>().enemyArea == 1) {
            currentEnemy.GetComponent<Animator>().SetInteger("AnimState", 0); //hack to remove enemy punch animation
        }
        EndBattle();
    }

    void InitiateBattleUI() {
        foreach (GameObject Ui in UIObjects) {
            Ui.SetActive(true);
            Ui.GetComponent<Button>().interactable = true;
        }
        PlayerHealthBar.SetActive(true);
        PlayerManaBar.SetActive(true);
        // The maximum is set before the value because a Slider clamps its value to the current
        // maximum.
        PlayerManaBar.GetComponent<HealthBar>().SetMaxHealth(maxMana);
        PlayerManaBar.GetComponent<HealthBar>().SetHealth(currentMana);
        // Same sum that HealthSystem.Start uses for full health.
        PlayerHealthBar.GetComponent<HealthBar>().SetMaxHealth(gameObject.GetComponent<HealthSystem>().maxHealth + gameObject.GetComponent<HealthSystem>().maxPlayerHealth);
        PlayerHealthBar.GetComponent<HealthBar>().SetHealth(gameObject.GetComponent<HealthSystem>().currentHealth);

        // Normal enemies get a bar driven through HealthBar; a Boss gets its own bar, set straight
        // on its Slider to 1. An object with neither tag gets no enemy bar.
        if (currentEnemy.tag == "Enemy") {
            EnemyHealthBar.SetActive(true);
            EnemyHealthBar.GetComponent<HealthBar>().SetMaxHealth(currentEnemy.GetComponent<HealthSystem>().maxHealth);
            EnemyHealthBar.GetComponent<HealthBar>().SetHealth(currentEnemy.GetComponent<HealthSystem>().currentHealth);
        }
        if (currentEnemy.tag == "Boss") {
            BossHealthBar.SetActive(true);
            BossHealthBar.GetComponent<Slider>().value = 1.0f;
        }
    }

    public void StartBasicAttackCoroutine() { //start attack coroutine
        if (paused == false && inShop == false) {
            StartCoroutine(BasicAttack());
        }
    }

    IEnumerator BasicAttack() {

        // The loop variable shadows the component's gameObject; after the loop, gameObject means
        // the player again.
        foreach (GameObject gameObject in UIObjects) {
            gameObject.GetComponent<Button>().interactable = false;
        }
        gameObject.GetComponent<Animator>().Play("Attack");
        yield return new WaitForSeconds(0.55f);
        gameObject.GetComponent<Animator>().Play("Idle");
        // Damage is the sum of both values, e.g. 4 + 6 = 10, dealt after the 0.55 s attack
        // animation.
        currentEnemy.GetComponent<HealthSystem>().DealDamage(playerAttackDamage + swordAttackDamage);
        EnemyHealthBar.GetComponent<HealthBar>().SetHealth(currentEnemy.GetComponent<HealthSystem>().currentHealth);
        if (currentEnemy.gameObject != null) {
            currentEnemy.GetComponent<EnemyTurnHandler>().EnemyTurn();
        }
    }

    /// <summary>
    /// Waits 0.6 s after the Attack trigger, then checks currentEnemy again, since it may be
    /// destroyed during the wait.
    /// </summary>
    IEnumerator EnemyTurn() { //enemy turn
        if (currentEnemy != null) {
            foreach (GameObject gameObject in UIObjects) {
                gameObject.GetComponent<Button>().interactable = false;
            }
            currentEnemy.GetComponent<Animator>().SetTrigger("Attack"); //start attack animation
            yield return new WaitForSeconds(0.6f);
            if (currentEnemy != null) {
                currentEnemy.GetComponent<Animator>().SetInteger("AnimState", 1); //hack to remove enemy punch animation
                // Damage is 10 minus the player's defence: defence 3 takes 7, and a defence above
                // 10 makes the amount negative.
                gameObject.GetComponent<HealthSystem>().DealDamage(10 - gameObject.GetComponent<HealthSystem>().defence); //deal damage
                PlayerHealthBar.GetComponent<HealthBar>().SetHealth(gameObject.GetComponent<HealthSystem>().currentHealth);
                foreach (GameObject gameObject in UIObjects) {
                    gameObject.GetComponent<Button>().interactable = true;
                }
            }
        }

    }

}
