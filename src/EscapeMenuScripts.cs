/*
 * Drives the pause menu. Every frame, Update works out whether the health and mana potion buttons
 * can be used and toggles the menu on Cancel. It copies the paused flag into the player's
 * BattleSystem and PlayermovementScript, so battles and attacks wait. The button methods open the
 * save, load, quit and stats panels, disabling or hiding the menu buttons while a panel is up and
 * restoring them when it closes. Save and Load are looked up on this same object, and the player
 * is found by its Player tag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EscapeMenuScripts : MonoBehaviour {

    //declare variables
    public bool paused = false;
    /// <summary>
    /// Read by position: element 2 must be the health potion button and element 5 the mana potion
    /// button, and every element needs a Button component.
    /// </summary>
    public List<GameObject> menuElements;
    public GameObject saveElements;
    public GameObject loadElements;
    public GameObject confirmQuit;
    public GameObject pausedText;
    public GameObject StatsPanelObjects;

    //define variables
    void Update() {
        // Element 2 is the health potion button: disabled at full health (maxHealth plus
        // maxPlayerHealth), with no potions, or while a save or load slot is chosen.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().currentHealth == GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().maxHealth + GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().maxPlayerHealth || GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().healthPotions == 0 || saveElements.active || loadElements.active) {
            menuElements[2].GetComponent<Button>().interactable = false;
        }
        else {
            menuElements[2].GetComponent<Button>().interactable = true;
        }
        // Element 5 is the mana potion button, under the same rules.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().currentMana == GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().maxMana || GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().manaPotions == 0 || saveElements.active || loadElements.active) {
            menuElements[5].GetComponent<Button>().interactable = false;
        }
        else {
            menuElements[5].GetComponent<Button>().interactable = true;
        }
        // Opening needs the menu closed, no shop and no stats panel; the else-if makes one press
        // either open or close the menu, never both.
        if (Input.GetButtonDown("Cancel") && paused == false && GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().inShop == false && StatsPanelObjects.gameObject.active == false) {
            paused = true;
            // These are the flags BattleSystem checks, so setting only the menu's own paused would
            // not block battles or attacks.
            GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().paused = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayermovementScript>().paused = true;
            foreach (GameObject gameObject in menuElements) {
                gameObject.SetActive(true);
            }
            pausedText.SetActive(true);
        }
        else if (Input.GetButtonDown("Cancel") && paused == true && StatsPanelObjects.gameObject.active == false) {
            // Closing is also blocked while the stats panel is shown, so OutOfStatsPanel has to
            // run first.
            paused = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().paused = false;
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayermovementScript>().paused = false;
            foreach (GameObject gameObject in menuElements) {
                gameObject.SetActive(false);
            }
            pausedText.SetActive(false);
        }
    }

    public void OpenEscapeMenu() {

    }

    public void SaveButton() {
        // Update would turn the potion buttons back on the next frame, which is why it also checks
        // whether saveElements is active.
        saveElements.SetActive(true);
        foreach (GameObject gameObject in menuElements) {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

    public void ActuallySave(int slot) {
        // Here gameObject is this menu's own object, which must carry the Save component; the loop
        // below shadows the name.
        gameObject.GetComponent<Save>().SaveSlot(slot);
        foreach (GameObject gameObject in menuElements) {
            gameObject.GetComponent<Button>().interactable = true;
        }
        saveElements.SetActive(false);
    }

    public void LoadButton() {
        foreach (GameObject gameObject in menuElements) {
            gameObject.GetComponent<Button>().interactable = false;
        }
        loadElements.SetActive(true);
    }

    public void actuallyLoad(int slot) {
        // Load must sit on this same object; the slot number is passed on unchanged.
        gameObject.GetComponent<Load>().LoadSlot(slot);
        foreach (GameObject gameObject in menuElements) {
            gameObject.GetComponent<Button>().interactable = true;
        }
        loadElements.SetActive(false);
    }

    public void QuitButton() {
        // Only shows the confirmation; actuallyQuit or NoButton closes it.
        confirmQuit.SetActive(true);
    }

    public void actuallyQuit() {
        confirmQuit.SetActive(false);
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }

    public void DrinkManaPotionButton() {
        GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().DrinkManaPotion();
    }

    public void DrinkHealthPotionButton() {
        GameObject.FindGameObjectWithTag("Player").GetComponent<HealthSystem>().DrinkHealthPotion();
    }

    public void ResumeButton() {
        // Same steps as the Cancel close branch in Update, for a click.
        paused = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().paused = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayermovementScript>().paused = false;
        foreach (GameObject gameObject in menuElements) {
            gameObject.SetActive(false);
        }
        pausedText.SetActive(false);
    }

    public void NoButton() {
        // Acts as the cancel for all three panels (quit confirmation, save slots and load slots),
        // then restores the buttons.
        confirmQuit.SetActive(false);
        foreach (GameObject gameobject in menuElements) {
            gameobject.GetComponent<Button>().interactable = true;
        }
        saveElements.SetActive(false);
        loadElements.SetActive(false);
    }

    public void StatsPanel() {
        foreach (GameObject gameobject in menuElements) {
            // pausedText is left visible; only its child TextMeshPro label changes, to Stats.
            gameobject.gameObject.SetActive(false);
        }
        pausedText.GetComponentInChildren<TextMeshProUGUI>().text = "Stats";
        StatsPanelObjects.SetActive(true);
        StatsPanelObjects.GetComponent<StatsPanel>().UpdateStats();
    }
    public void OutOfStatsPanel() {
        foreach (GameObject gameobject in menuElements) {
            gameobject.gameObject.SetActive(true);
        }
        // Restores the label that StatsPanel replaced.
        pausedText.GetComponentInChildren<TextMeshProUGUI>().text = "Paused";
        StatsPanelObjects.SetActive(false);
    }
}
