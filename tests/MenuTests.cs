/*
 * Exercises the pause menu through Cancel presses and clicks: potions, the stats panel, save and
 * load slots, and quitting. Saves land in the prefs file of this test, so the reload test can set
 * PlayerPrefs.path to it again and build a second scene that plays the program's next run.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

    [Fact]
    public void EscapePausesWithPotionsDrinkableOnlyWhenNeededAndHeld() {
        HealthSystem health = player.GetComponent<HealthSystem>();
        BattleSystem battle = player.GetComponent<BattleSystem>();
        // While paused, a one-second move leaves x at 0.
        Do("press Cancel");
        Assert.True(Find("PausedText").activeSelf);
        Assert.True(Clickable("Resume"));
        Do("move 1 0 1");
        Assert.Equal(0, player.transform.position.x);
        // A potion is held with health full, and mana sits at 50 with no mana potion, so both
        // drink buttons stay off. Each 0.02-second wait gives the menu a step to update the
        // buttons before they are checked.
        health.healthPotions = 1;
        battle.currentMana = 50;
        Do("wait 0.02");
        Assert.False(Clickable("DrinkHealthPotion"));
        Assert.False(Clickable("DrinkManaPotion"));
        // At 50 health and with one mana potion, each drink refills its bar to 100 and uses up the
        // only potion, which turns the health button off again.
        health.currentHealth = 50;
        battle.manaPotions = 1;
        Do("wait 0.02");
        Do("click DrinkHealthPotion");
        Do("click DrinkManaPotion");
        Assert.Equal(100, health.currentHealth);
        Assert.Equal(0, health.healthPotions);
        Assert.Equal(100, battle.currentMana);
        Assert.Equal(0, battle.manaPotions);
        Assert.False(Clickable("DrinkHealthPotion"));

        // Cancel unpauses and hides Resume, and Resume does the same, after which a one-second
        // walk reaches x 5.
        Do("press Cancel");
        Assert.False(Find("PausedText").activeSelf);
        Assert.False(Find("Resume").activeSelf);
        Do("press Cancel");
        Do("click Resume");
        Assert.False(Find("Resume").activeSelf);
        Do("move 1 0 1");
        Assert.Equal(5, player.transform.position.x, 3);
    }

    [Fact]
    public void TheStatsPanelShowsTwelveLinesIgnoresEscapeAndGoesBack() {
        // Max health reads 120, the base 100 plus the armour's 20, and the other lines echo the
        // values set here and the defaults.
        player.GetComponent<BattleSystem>().swordAttackDamage = 3;
        player.GetComponent<BattleSystem>().currentMana = 75;
        player.GetComponent<BattleSystem>().manaPotions = 5;
        player.GetComponent<HealthSystem>().maxPlayerHealth = 20;
        player.GetComponent<HealthSystem>().defence = 1;
        player.GetComponent<HealthSystem>().playerDefence = 2;
        player.GetComponent<HealthSystem>().currentHealth = 90;
        player.GetComponent<HealthSystem>().healthPotions = 4;
        Do("press Cancel");
        Do("click Stats");
        string[] lines = new string[12];
        for (int line = 0; line < 12; line++) {
            lines[line] = Shown("StatsLine" + (line + 1));
        }
        Assert.Equal(new[] { "Base Attack: 5", "Sword Attack: 3", "Base Health: 100", "Armour Health: 20", "Base Defence: 1", "Shield Defence: 2", "Max Health: 120", "Current Health: 90", "Max Mana: 100", "Current Mana: 75", "Health Potions: 4", "Mana Potions: 5" }, lines);
        // Inside the panel the heading is Stats, Resume is hidden and Cancel leaves the panel
        // open; only Back returns to Paused.
        Assert.Equal("Stats", Shown("PausedText"));
        Assert.False(Find("Resume").activeSelf);
        Do("press Cancel");
        Assert.True(Find("StatsPanel").activeSelf);
        Do("click Back");
        Assert.False(Find("StatsPanel").activeSelf);
        Assert.Equal("Paused", Shown("PausedText"));
        Assert.True(Clickable("Resume"));
    }

    [Fact]
    public void ASavedSlotLoadsBackInThisRunAndTheNextWhileAnEmptySlotChangesNothing() {
        // Gold 42, boss2Killed and a 0.2-second step to x 1 go into slot 1; Resume is off while a
        // slot is being chosen.
        player.GetComponent<GoldSystem>().currentGold = 42;
        player.GetComponent<BossKills>().boss2Killed = true;
        Do("move 1 0 0.2");
        Do("press Cancel");
        Do("click Save");
        Assert.False(Clickable("Resume"));
        Do("click SaveSlot1");
        Assert.False(Find("SavePanel").activeSelf);
        Assert.True(Clickable("Resume"));
        // Slot 2 was never saved, so loading it leaves the gold at 0, while slot 1 restores 42.
        player.GetComponent<GoldSystem>().currentGold = 0;
        Do("click Load");
        Do("click LoadSlot2");
        Assert.Equal(0, player.GetComponent<GoldSystem>().currentGold);
        Do("click Load");
        Do("click LoadSlot1");
        Assert.Equal(42, player.GetComponent<GoldSystem>().currentGold);
        // QuitYes writes the file through Application.Quit. Resetting the path rereads it, and in
        // the new scene slot 1 restores gold, position and the kill, and one step later Enemy2 is
        // gone.
        Do("click Quit");
        Do("click QuitYes");

        PlayerPrefs.path = prefsFile;
        player = new GameScene().player;
        Do("press Cancel");
        Do("click Load");
        Do("click LoadSlot1");
        Assert.Equal(42, player.GetComponent<GoldSystem>().currentGold);
        Assert.Equal(1, player.transform.position.x, 3);
        Assert.True(player.GetComponent<BossKills>().boss2Killed);
        Do("wait 0.02");
        Assert.Null(Find("Enemy2"));
    }

    [Fact]
    public void QuitAsksFirstThenEndsTheLoopWithThePrefsWritten() {
        // QuitNo closes the prompt with FrameLoop.quit still false; only QuitYes sets it and
        // writes the prefs file.
        Do("press Cancel");
        Do("click Quit");
        Do("click QuitNo");
        Assert.False(Find("ConfirmQuit").activeSelf);
        Assert.False(FrameLoop.quit);
        Do("click Quit");
        Do("click QuitYes");
        Assert.True(FrameLoop.quit);
        Assert.True(File.Exists(prefsFile));
    }
}
