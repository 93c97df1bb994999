/*
 * Fills the stats panel's text labels from the player's BattleSystem and HealthSystem. There is no
 * Update method, so the labels change only when UpdateStats is called.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class StatsPanel : MonoBehaviour
{
    private GameObject Player;
    /// <summary>
    /// Label objects in a fixed order; indexes 0 to 11 are written, so at least twelve entries are
    /// needed, each with a TextMeshProUGUI.
    /// </summary>
    public List<GameObject> StatsItems;

    public void UpdateStats()
    {   

        // The player is found by tag on every call, so an object tagged Player must exist by then,
        // or the GetComponent calls below fail on a null reference.
        Player = GameObject.FindGameObjectWithTag("Player");
        StatsItems[0].gameObject.GetComponent<TextMeshProUGUI>().text = "Base Attack: " + Player.GetComponent<BattleSystem>().playerAttackDamage.ToString();
        StatsItems[1].gameObject.GetComponent<TextMeshProUGUI>().text = "Sword Attack: " + Player.GetComponent<BattleSystem>().swordAttackDamage.ToString();
        StatsItems[2].gameObject.GetComponent<TextMeshProUGUI>().text = "Base Health: " + Player.GetComponent<HealthSystem>().maxHealth.ToString();
        StatsItems[3].gameObject.GetComponent<TextMeshProUGUI>().text = "Armour Health: " + Player.GetComponent<HealthSystem>().maxPlayerHealth.ToString();
        StatsItems[4].gameObject.GetComponent<TextMeshProUGUI>().text = "Base Defence: " + Player.GetComponent<HealthSystem>().defence.ToString();
        StatsItems[5].gameObject.GetComponent<TextMeshProUGUI>().text = "Shield Defence: " + Player.GetComponent<HealthSystem>().playerDefence.ToString();
        // Max health is the base plus the armor bonus, so 100 base and 50 from armor shows 150.
        StatsItems[6].gameObject.GetComponent<TextMeshProUGUI>().text = "Max Health: " + (Player.GetComponent<HealthSystem>().maxHealth+Player.GetComponent<HealthSystem>().maxPlayerHealth).ToString();
        StatsItems[7].gameObject.GetComponent<TextMeshProUGUI>().text = "Current Health: " + Player.GetComponent<HealthSystem>().currentHealth.ToString();
        StatsItems[8].gameObject.GetComponent<TextMeshProUGUI>().text = "Max Mana: " + Player.GetComponent<BattleSystem>().maxMana.ToString();
        StatsItems[9].gameObject.GetComponent<TextMeshProUGUI>().text = "Current Mana: " + Player.GetComponent<BattleSystem>().currentMana.ToString();
        StatsItems[10].gameObject.GetComponent<TextMeshProUGUI>().text = "Health Potions: " + Player.GetComponent<HealthSystem>().healthPotions.ToString();
        StatsItems[11].gameObject.GetComponent<TextMeshProUGUI>().text = "Mana Potions: " + Player.GetComponent<BattleSystem>().manaPotions.ToString();

    }
    
}
