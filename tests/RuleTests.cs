/*
 * Checks rules directly on components and on the pause menu's save methods: levels from XP, the
 * armour and shield tiers reached through the shop, and the bounds of the slot numbers.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {

    [Fact]
    public void XpCrossesSeveralLevelThresholdsInOneGain() {
        XPSystem xp = player.GetComponent<XPSystem>();
        // Totals of 99, 1000, 2799 and 2800 XP give levels 1, 5, 7 and 8, so each threshold is met
        // exactly. Level 5's 140, 4 and 13 fit 10 health, 1 defence and 2 attack per level.
        xp.AddXP(99);
        Assert.Equal(1, xp.currentLVL);
        xp.AddXP(901);
        Assert.Equal(5, xp.currentLVL);
        Assert.Equal(140, player.GetComponent<HealthSystem>().maxHealth);
        Assert.Equal(4, player.GetComponent<HealthSystem>().defence);
        Assert.Equal(13, player.GetComponent<BattleSystem>().playerAttackDamage);
        xp.AddXP(1799);
        Assert.Equal(7, xp.currentLVL);
        xp.AddXP(1);
        Assert.Equal(8, xp.currentLVL);
    }

    [Fact]
    public void ArmorAndShieldClimbTheirTiersAndStayOffAtTheTop() {
        // Walking left opens the shop. Five clicks climb each line through its tiers for 770 gold
        // a line, and then both buttons are off and show a cost of 0.
        player.GetComponent<GoldSystem>().currentGold = 10000;
        Do("move -1 0 1");
        foreach (int health in new[] { 20, 40, 70, 100, 150 }) {
            Do("click ArmorButton");
            Assert.Equal(health, player.GetComponent<HealthSystem>().maxPlayerHealth);
        }
        foreach (int defence in new[] { 1, 2, 3, 5, 8 }) {
            Do("click ShieldButton");
            Assert.Equal(defence, player.GetComponent<HealthSystem>().playerDefence);
        }
        Assert.Equal(10000 - 2 * 770, player.GetComponent<GoldSystem>().currentGold);
        Assert.False(Clickable("ArmorButton"));
        Assert.False(Clickable("ShieldButton"));
        Assert.Equal("0", Shown("ArmorCostText"));
        Assert.Equal("0", Shown("DefenceText"));
    }

    [Fact]
    public void SlotsOutsideOneToThreeSaveAndLoadNothing() {
        // Slot 4 writes no currentXP4 key, and slots 0 and 4 load nothing even though slot 1 holds
        // 42.
        EscapeMenuScripts menu = Find("PauseMenu").GetComponent<EscapeMenuScripts>();
        player.GetComponent<GoldSystem>().currentGold = 42;
        menu.ActuallySave(1);
        menu.ActuallySave(4);
        Assert.False(PlayerPrefs.HasKey("currentXP4"));
        player.GetComponent<GoldSystem>().currentGold = 0;
        menu.actuallyLoad(0);
        menu.actuallyLoad(4);
        Assert.Equal(0, player.GetComponent<GoldSystem>().currentGold);
    }
}
