/*
 * Restores the player's saved state from one of three PlayerPrefs slots onto the scene object
 * tagged Player. LoadSlot reads the keys Save.SaveSlot writes. Each key is a field name followed
 * by the slot digit, and each value is assigned straight into the XPSystem, HealthSystem,
 * BattleSystem, BossKills and GoldSystem components and the transform. The three slot branches
 * differ only in that digit, so a key added or renamed in Save must be mirrored in every branch
 * here for the value to round-trip.
 */
using TMPro;
using UnityEngine;

public class Load : MonoBehaviour
{
    /// <summary>
    /// Copies each stored value of the chosen slot onto the player's components. A slot number
    /// other than 1, 2 or 3 matches no branch and leaves the scene unchanged, as does a slot that
    /// was never saved.
    /// </summary>
    public void LoadSlot(int slot)
    { 
        // Save writes currentXP1 in the same call as all other slot 1 keys, so its presence is
        // taken to mean the whole slot exists. Without a save the branch is skipped, instead of
        // filling the player with PlayerPrefs' zero defaults.
        if (slot == 1 && PlayerPrefs.HasKey("currentXP1"))
        {
            // The player is looked up by tag on each call rather than cached, so the values go to
            // whichever Player object is in the scene at the moment of loading.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            player.GetComponent<XPSystem>().currentXP = PlayerPrefs.GetInt("currentXP1");
            player.GetComponent<XPSystem>().currentLVL = PlayerPrefs.GetInt("currentLVL1");
            // maxHealth and currentHealth are stored as floats, while maxPlayerHealth further down
            // is stored as an int. Each key must be read with the Get method matching the Set call
            // used in Save.
            player.GetComponent<HealthSystem>().maxHealth = PlayerPrefs.GetFloat("maxHealth1");
            player.GetComponent<HealthSystem>().currentHealth = PlayerPrefs.GetFloat("currentHealth1");
            player.GetComponent<BattleSystem>().playerAttackDamage = PlayerPrefs.GetFloat("playerAttackDamage1");
            player.GetComponent<BattleSystem>().playerMagicDamage = PlayerPrefs.GetFloat("playerMagicDamage1");
            player.GetComponent<BattleSystem>().swordAttackDamage = PlayerPrefs.GetInt("swordAttackDamage1");
            // Only x and y are stored, so z becomes 0: saved X1 = 4.5 and Y1 = -2 place the player
            // at (4.5, -2, 0).
            player.transform.position = new Vector3(PlayerPrefs.GetFloat("X1"), PlayerPrefs.GetFloat("Y1"));
            // Boss flags are kept as ints. Convert.ToBoolean turns the 1 that Save writes for a
            // killed boss into true and 0 into false, and would treat any other nonzero value as
            // true too.
            player.GetComponent<BossKills>().boss1Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss1Killed1"));
            player.GetComponent<BossKills>().boss2Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss2Killed1"));
            player.GetComponent<BossKills>().boss3Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss3Killed1"));
            player.GetComponent<BossKills>().boss4Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss4Killed1"));
            player.GetComponent<BossKills>().boss5Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss5Killed1"));
            player.GetComponent<HealthSystem>().maxPlayerHealth = PlayerPrefs.GetInt("MaxPlayerHealth1");
            player.GetComponent<HealthSystem>().playerDefence = PlayerPrefs.GetInt("PlayerDefence1");
            player.GetComponent<HealthSystem>().defence = PlayerPrefs.GetInt("Defence1");
            player.GetComponent<HealthSystem>().healthPotions = PlayerPrefs.GetInt("HealthPotions1");
            player.GetComponent<BattleSystem>().manaPotions = PlayerPrefs.GetInt("ManaPotions1");
            player.GetComponent<BattleSystem>().currentMana = PlayerPrefs.GetInt("CurrentMana1");
            // Gold is read as a float to match the SetFloat call in Save.
            player.GetComponent<GoldSystem>().currentGold = PlayerPrefs.GetFloat("CurrentGold1");
        }
        // Slot 2 repeats slot 1 with the digit 2 appended to every key. The checks are separate
        // ifs, but slot holds a single value, so at most one branch runs.
        if (slot == 2 && PlayerPrefs.HasKey("currentXP2"))
        {
            GameObject player2 = GameObject.FindGameObjectWithTag("Player");
            player2.GetComponent<XPSystem>().currentXP = PlayerPrefs.GetInt("currentXP2");
            player2.GetComponent<XPSystem>().currentLVL = PlayerPrefs.GetInt("currentLVL2");
            player2.GetComponent<HealthSystem>().maxHealth = PlayerPrefs.GetFloat("maxHealth2");
            player2.GetComponent<HealthSystem>().currentHealth = PlayerPrefs.GetFloat("currentHealth2");
            player2.GetComponent<BattleSystem>().playerAttackDamage = PlayerPrefs.GetFloat("playerAttackDamage2");
            player2.GetComponent<BattleSystem>().playerMagicDamage = PlayerPrefs.GetFloat("playerMagicDamage2");
            player2.GetComponent<BattleSystem>().swordAttackDamage = PlayerPrefs.GetInt("swordAttackDamage2");
            player2.transform.position = new Vector3(PlayerPrefs.GetFloat("X2"), PlayerPrefs.GetFloat("Y2"));
            player2.GetComponent<BossKills>().boss1Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss1Killed2"));
            player2.GetComponent<BossKills>().boss2Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss2Killed2"));
            player2.GetComponent<BossKills>().boss3Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss3Killed2"));
            player2.GetComponent<BossKills>().boss4Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss4Killed2"));
            player2.GetComponent<BossKills>().boss5Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss5Killed2"));
            player2.GetComponent<HealthSystem>().maxPlayerHealth = PlayerPrefs.GetInt("MaxPlayerHealth2");
            player2.GetComponent<HealthSystem>().playerDefence = PlayerPrefs.GetInt("PlayerDefence2");
            player2.GetComponent<HealthSystem>().defence = PlayerPrefs.GetInt("Defence2");
            player2.GetComponent<HealthSystem>().healthPotions = PlayerPrefs.GetInt("HealthPotions2");
            player2.GetComponent<BattleSystem>().manaPotions = PlayerPrefs.GetInt("ManaPotions2");
            player2.GetComponent<BattleSystem>().currentMana = PlayerPrefs.GetInt("CurrentMana2");
            player2.GetComponent<GoldSystem>().currentGold = PlayerPrefs.GetFloat("CurrentGold2");
        }
        // Slot 3 follows the same key layout with the suffix 3, and the presence of currentXP3
        // again gates the whole restore.
        if (slot == 3 && PlayerPrefs.HasKey("currentXP3"))
        {
            GameObject player3 = GameObject.FindGameObjectWithTag("Player");
            player3.GetComponent<XPSystem>().currentXP = PlayerPrefs.GetInt("currentXP3");
            player3.GetComponent<XPSystem>().currentLVL = PlayerPrefs.GetInt("currentLVL3");
            player3.GetComponent<HealthSystem>().maxHealth = PlayerPrefs.GetFloat("maxHealth3");
            player3.GetComponent<HealthSystem>().currentHealth = PlayerPrefs.GetFloat("currentHealth3");
            player3.GetComponent<BattleSystem>().playerAttackDamage = PlayerPrefs.GetFloat("playerAttackDamage3");
            player3.GetComponent<BattleSystem>().playerMagicDamage = PlayerPrefs.GetFloat("playerMagicDamage3");
            player3.GetComponent<BattleSystem>().swordAttackDamage = PlayerPrefs.GetInt("swordAttackDamage3");
            player3.transform.position = new Vector3(PlayerPrefs.GetFloat("X3"), PlayerPrefs.GetFloat("Y3"));
            player3.GetComponent<BossKills>().boss1Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss1Killed3"));
            player3.GetComponent<BossKills>().boss2Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss2Killed3"));
            player3.GetComponent<BossKills>().boss3Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss3Killed3"));
            player3.GetComponent<BossKills>().boss4Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss4Killed3"));
            player3.GetComponent<BossKills>().boss5Killed = System.Convert.ToBoolean(PlayerPrefs.GetInt("Boss5Killed3"));
            player3.GetComponent<HealthSystem>().maxPlayerHealth = PlayerPrefs.GetInt("MaxPlayerHealth3");
            player3.GetComponent<HealthSystem>().playerDefence = PlayerPrefs.GetInt("PlayerDefence3");
            player3.GetComponent<HealthSystem>().defence = PlayerPrefs.GetInt("Defence3");
            player3.GetComponent<HealthSystem>().healthPotions = PlayerPrefs.GetInt("HealthPotions3");
            player3.GetComponent<BattleSystem>().manaPotions = PlayerPrefs.GetInt("ManaPotions3");
            player3.GetComponent<BattleSystem>().currentMana = PlayerPrefs.GetInt("CurrentMana3");
            player3.GetComponent<GoldSystem>().currentGold = PlayerPrefs.GetFloat("CurrentGold3");
        }
    }
}
