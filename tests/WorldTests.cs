/*
 * Checks the overworld through Commands: walking speed and animation, the camera, ambushes by
 * area, and the shop to the left. GameTest turns ambushes off, so the ambush test sets
 * encounterThreshold to 0 only after reaching area 2.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest {

    [Fact]
    public void WalkingMovesAtFiveUnitsASecondRunningAndTheCameraFollows() {
        // Input of 1 on both axes for 0.4 seconds moves 2 along each, 5 units a second per axis.
        // The animator shows Run while moving and Idle a second after stopping.
        Do("move 1 1 0.4");
        Assert.Equal(2, player.transform.position.x, 3);
        Assert.Equal(2, player.transform.position.y, 3);
        Assert.Equal("Run", player.GetComponent<Animator>().state);
        Do("wait 1");
        Assert.Equal("Idle", player.GetComponent<Animator>().state);
        // After the wait the camera's x rounds to 2 at one decimal and its z stays at -10.
        Assert.Equal(2, Find("Camera").transform.position.x, 1);
        Assert.Equal(-10, Find("Camera").transform.position.z, 3);
    }

    [Fact]
    public void AnAmbushSpawnsTheEnemyOfTheAreaThePlayerWalkedInto() {
        // Three seconds right reach area 2. With the threshold at 0, the next 0.02-second step
        // spawns that area's ambusher 2.8 to 3 units ahead and makes it the current enemy, whose
        // bar shows 40.
        Do("move 1 0 3");
        Assert.Equal(2, player.GetComponent<AreaSelection>().currentArea);
        player.GetComponent<PlayermovementScript>().encounterThreshold = 0;
        Do("move 1 0 0.02");
        GameObject ambusher = Find("AmbushEnemy2(Clone)");
        Assert.InRange(ambusher.transform.position.x - player.transform.position.x, 2.8f, 3);
        Assert.Same(ambusher, player.GetComponent<BattleSystem>().currentEnemy);
        Do("wait 1.1");
        Assert.Equal(40, Find("EnemyHealthBar").GetComponent<UnityEngine.UI.Slider>().value);
    }

    [Fact]
    public void TheShopSellsPotionsAtLevelPricesAndUpgradesTierByTierWhileTheGoldLasts() {
        // At level 2 the potions cost 10 and 20. Walking back right stops at x -3.1 and inShop is
        // set, so the open shop holds the player.
        player.GetComponent<GoldSystem>().currentGold = 800;
        player.GetComponent<XPSystem>().currentLVL = 2;
        Do("move -1 0 1");
        Assert.True(Find("ShopPanel").activeSelf);
        Assert.Equal("10", Shown("HealthPotionCostText"));
        Assert.Equal("20", Shown("ManaPotionCostText"));
        Do("move 1 0 1");
        Assert.Equal(-3.1f, player.transform.position.x, 3);
        Assert.True(player.GetComponent<BattleSystem>().inShop);

        // From 800 gold, the 10-gold potion and the five sword tiers leave 20, so the sword line
        // also costs 770. DamageText shows each tier before it is bought.
        Do("click HealthPotionButton");
        Assert.Equal(1, player.GetComponent<HealthSystem>().healthPotions);
        foreach (int damage in new[] { 3, 6, 10, 15, 25 }) {
            Assert.Equal(damage.ToString(), Shown("DamageText"));
            Do("click SwordButton");
            Assert.Equal(damage, player.GetComponent<BattleSystem>().swordAttackDamage);
        }
        Assert.Equal("0", Shown("SwordCostText"));
        Assert.False(Clickable("SwordButton"));
        Assert.Equal("20", Shown("GoldText"));
        Assert.True(Clickable("ArmorButton"));
        Assert.True(Clickable("ManaPotionButton"));

        // The first armour tier costs the last 20, and with no gold left the shield and potion
        // buttons turn off.
        Do("click ArmorButton");
        Assert.Equal(20, player.GetComponent<HealthSystem>().maxPlayerHealth);
        Assert.Equal("0", Shown("GoldText"));
        Assert.False(Clickable("ShieldButton"));
        Assert.False(Clickable("HealthPotionButton"));
        Assert.False(Clickable("ManaPotionButton"));

        // Once the shop is closed, one second right from x -3.1 ends at 1.9.
        Do("click CloseShop");
        Assert.False(Find("ShopPanel").activeSelf);
        Do("move 1 0 1");
        Assert.Equal(1.9f, player.transform.position.x, 3);
    }
}
