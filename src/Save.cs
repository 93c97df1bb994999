/*
 * Writes the player's current state into one of three PlayerPrefs slots, reading from the scene
 * object tagged Player. Every value goes under a key made of a field name plus the slot digit.
 * These are the keys Load.LoadSlot reads back, so both files must change together. Each slot
 * branch repeats the same writes, and a slot number outside 1 to 3 writes nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class Save : MonoBehaviour
{
    /// <summary>
    /// Saving to a slot overwrites every key of that slot in turn, so afterwards the slot holds
    /// only the current state.
    /// </summary>
    public void SaveSlot(int slot)
    {
        if(slot == 1)
        {
            // The player is found by tag at save time. If no object is tagged Player, the first
            // GetComponent call fails before any key is written.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            // currentXP is written first among the slot's keys, and Load checks for this key alone
            // to decide whether the slot holds a save.
            PlayerPrefs.SetInt("currentXP1", player.GetComponent<XPSystem>().currentXP);
            PlayerPrefs.SetInt("currentLVL1", player.GetComponent<XPSystem>().currentLVL);
            // Each value keeps the type of its Set call here (int or float), and Load must read it
            // with the matching Get method. maxHealth is a float, while maxPlayerHealth below is
            // an int.
            PlayerPrefs.SetFloat("maxHealth1", player.GetComponent<HealthSystem>().maxHealth);
            PlayerPrefs.SetFloat("currentHealth1", player.GetComponent<HealthSystem>().currentHealth);
            // Attack and magic damage are saved as floats, but swordAttackDamage is saved as an
            // int.
            PlayerPrefs.SetFloat("playerAttackDamage1", player.GetComponent<BattleSystem>().playerAttackDamage);
            PlayerPrefs.SetFloat("playerMagicDamage1", player.GetComponent<BattleSystem>().playerMagicDamage);
            PlayerPrefs.SetInt("swordAttackDamage1", player.GetComponent<BattleSystem>().swordAttackDamage);
            // Only x and y of the position are kept, and Load rebuilds it with z = 0.
            PlayerPrefs.SetFloat("X1", player.transform.position.x);
            PlayerPrefs.SetFloat("Y1", player.transform.position.y);
            // Convert.ToInt32 stores a killed boss as 1 and a living one as 0, since PlayerPrefs
            // has no bool setter.
            PlayerPrefs.SetInt("Boss1Killed1", System.Convert.ToInt32(player.GetComponent<BossKills>().boss1Killed));
            PlayerPrefs.SetInt("Boss2Killed1", System.Convert.ToInt32(player.GetComponent<BossKills>().boss2Killed));
            PlayerPrefs.SetInt("Boss3Killed1", System.Convert.ToInt32(player.GetComponent<BossKills>().boss3Killed));
            PlayerPrefs.SetInt("Boss4Killed1", System.Convert.ToInt32(player.GetComponent<BossKills>().boss4Killed));
            PlayerPrefs.SetInt("Boss5Killed1", System.Convert.ToInt32(player.GetComponent<BossKills>().boss5Killed));
            PlayerPrefs.SetInt("MaxPlayerHealth1", player.GetComponent<HealthSystem>().maxPlayerHealth);
            PlayerPrefs.SetInt("PlayerDefence1", player.GetComponent<HealthSystem>().playerDefence);
            PlayerPrefs.SetInt("Defence1", player.GetComponent<HealthSystem>().defence);
            PlayerPrefs.SetInt("HealthPotions1", player.GetComponent<HealthSystem>().healthPotions);
            PlayerPrefs.SetInt("ManaPotions1", player.GetComponent<BattleSystem>().manaPotions);
            PlayerPrefs.SetInt("CurrentMana1", player.GetComponent<BattleSystem>().currentMana);
            // Gold is a float value and is stored with SetFloat.
            PlayerPrefs.SetFloat("CurrentGold1", player.GetComponent<GoldSystem>().currentGold);
        }
        // Slot 2 writes the same values as slot 1, with every key ending in 2.
        if (slot == 2)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            PlayerPrefs.SetInt("currentXP2", player.GetComponent<XPSystem>().currentXP);
            PlayerPrefs.SetInt("currentLVL2", player.GetComponent<XPSystem>().currentLVL);
            PlayerPrefs.SetFloat("maxHealth2", player.GetComponent<HealthSystem>().maxHealth);
            PlayerPrefs.SetFloat("currentHealth2", player.GetComponent<HealthSystem>().currentHealth);
            PlayerPrefs.SetFloat("playerAttackDamage2", player.GetComponent<BattleSystem>().playerAttackDamage);
            PlayerPrefs.SetFloat("playerMagicDamage2", player.GetComponent<BattleSystem>().playerMagicDamage);
            PlayerPrefs.SetInt("swordAttackDamage2", player.GetComponent<BattleSystem>().swordAttackDamage);
            PlayerPrefs.SetFloat("X2", player.transform.position.x);
            PlayerPrefs.SetFloat("Y2", player.transform.position.y);
            PlayerPrefs.SetInt("Boss1Killed2", System.Convert.ToInt32(player.GetComponent<BossKills>().boss1Killed));
            PlayerPrefs.SetInt("Boss2Killed2", System.Convert.ToInt32(player.GetComponent<BossKills>().boss2Killed));
            PlayerPrefs.SetInt("Boss3Killed2", System.Convert.ToInt32(player.GetComponent<BossKills>().boss3Killed));
            PlayerPrefs.SetInt("Boss4Killed2", System.Convert.ToInt32(player.GetComponent<BossKills>().boss4Killed));
            PlayerPrefs.SetInt("Boss5Killed2", System.Convert.ToInt32(player.GetComponent<BossKills>().boss5Killed));
            PlayerPrefs.SetInt("MaxPlayerHealth2", player.GetComponent<HealthSystem>().maxPlayerHealth);
            PlayerPrefs.SetInt("PlayerDefence2", player.GetComponent<HealthSystem>().playerDefence);
            PlayerPrefs.SetInt("Defence2", player.GetComponent<HealthSystem>().defence);
            // Health potions are kept on HealthSystem, while mana potions and mana live on
            // BattleSystem, and Load assigns them back to those same components.
            PlayerPrefs.SetInt("HealthPotions2", player.GetComponent<HealthSystem>().healthPotions);
            PlayerPrefs.SetInt("ManaPotions2", player.GetComponent<BattleSystem>().manaPotions);
            PlayerPrefs.SetInt("CurrentMana2", player.GetComponent<BattleSystem>().currentMana);
            PlayerPrefs.SetFloat("CurrentGold2", player.GetComponent<GoldSystem>().currentGold);
        }
        // Slot 3 follows the same layout with keys ending in 3. As in the other slots, any key
        // added here needs a matching read in Load's slot 3 branch.
        if (slot == 3)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            PlayerPrefs.SetInt("currentXP3", player.GetComponent<XPSystem>().currentXP);
            PlayerPrefs.SetInt("currentLVL3", player.GetComponent<XPSystem>().currentLVL);
            PlayerPrefs.SetFloat("maxHealth3", player.GetComponent<HealthSystem>().maxHealth);
            PlayerPrefs.SetFloat("currentHealth3", player.GetComponent<HealthSystem>().currentHealth);
            PlayerPrefs.SetFloat("playerAttackDamage3", player.GetComponent<BattleSystem>().playerAttackDamage);
            PlayerPrefs.SetFloat("playerMagicDamage3", player.GetComponent<BattleSystem>().playerMagicDamage);
            PlayerPrefs.SetInt("swordAttackDamage3", player.GetComponent<BattleSystem>().swordAttackDamage);
            PlayerPrefs.SetFloat("X3", player.transform.position.x);
            PlayerPrefs.SetFloat("Y3", player.transform.position.y);
            PlayerPrefs.SetInt("Boss1Killed3", System.Convert.ToInt32(player.GetComponent<BossKills>().boss1Killed));
            PlayerPrefs.SetInt("Boss2Killed3", System.Convert.ToInt32(player.GetComponent<BossKills>().boss2Killed));
            PlayerPrefs.SetInt("Boss3Killed3", System.Convert.ToInt32(player.GetComponent<BossKills>().boss3Killed));
            PlayerPrefs.SetInt("Boss4Killed3", System.Convert.ToInt32(player.GetComponent<BossKills>().boss4Killed));
            PlayerPrefs.SetInt("Boss5Killed3", System.Convert.ToInt32(player.GetComponent<BossKills>().boss5Killed));
            PlayerPrefs.SetInt("MaxPlayerHealth3", player.GetComponent<HealthSystem>().maxPlayerHealth);
            PlayerPrefs.SetInt("PlayerDefence3", player.GetComponent<HealthSystem>().playerDefence);
            PlayerPrefs.SetInt("Defence3", player.GetComponent<HealthSystem>().defence);
            PlayerPrefs.SetInt("HealthPotions3", player.GetComponent<HealthSystem>().healthPotions);
            PlayerPrefs.SetInt("ManaPotions3", player.GetComponent<BattleSystem>().manaPotions);
            PlayerPrefs.SetInt("CurrentMana3", player.GetComponent<BattleSystem>().currentMana);
            PlayerPrefs.SetFloat("CurrentGold3", player.GetComponent<GoldSystem>().currentGold);
        }
    }
}
