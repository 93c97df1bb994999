/*
 * Drives whole battles through Commands.Do lines against the fresh scene GameTest builds, then
 * checks objects, sliders and component fields. Ambushes are off, so a battle starts only by
 * walking into Enemy1 or Boss1. The waits are chosen to land between the battle's timed steps. A
 * wait of 1.1 seconds outlasts the banner. The 0.8 and 0.4 splits fall either side of the enemy's
 * reply to a sword hit, and the 0.6 and 0.7 splits fall either side of the kill.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : GameTest {

    /// <summary>
    /// Reads the current value of the Slider on the named object; if Find gives null, the
    /// GetComponent call throws.
    /// </summary>
    static float Bar(string name) {
        return Find(name).GetComponent<Slider>().value;
    }

    [Fact]
    public void TouchingAnEnemyShowsTheBannerThenTheBattleUiWithCameraAndMovementHeld() {
        // Both moves end the walk at Enemy1, and positions are compared as Vector3 strings rounded
        // to two decimals, so small float drift does not fail them.
        Do("move 1 0 1");
        Do("move 0 1 1");
        Assert.True(Find("BattleBeginText").activeInHierarchy);
        Assert.False(Find("Attack").activeInHierarchy);
        Assert.Equal(new Vector3(2, 6).ToString(), player.transform.position.ToString());
        Assert.Equal(new Vector3(3.5f, 6, -10).ToString(), Find("Camera").transform.position.ToString());
        // After 1.1 seconds the banner is gone, both buttons can be clicked, the player's bars
        // show 100 and the enemy bar shows Enemy1's 20 health.
        Do("wait 1.1");
        Assert.False(Find("BattleBeginText").activeInHierarchy);
        Assert.True(Clickable("Attack"));
        Assert.True(Clickable("Magic"));
        Assert.Equal(100, Find("PlayerHealthBar").GetComponent<Slider>().maxValue);
        Assert.Equal(100, Bar("PlayerManaBar"));
        Assert.Equal(20, Bar("EnemyHealthBar"));
        // A further move during the battle changes neither the player's position nor the camera's,
        // so both are held.
        Do("move 1 0 1");
        Assert.Equal(new Vector3(2, 6).ToString(), player.transform.position.ToString());
        Assert.Equal(new Vector3(3.5f, 6, -10).ToString(), Find("Camera").transform.position.ToString());
    }

    [Fact]
    public void AMagicBoltCostsManaAndLandsDamageGrowingWithLevel() {
        // The level is raised after the battle begins but before the cast, and the damage is
        // checked only through Boss1's remaining 30 health.
        StartBattle(true);
        player.GetComponent<XPSystem>().currentLVL = 2;
        // One cast takes mana from 100 to 75, a cost of 25, spawns the bolt clone and locks Attack
        // until the exchange ends.
        Do("click Magic");
        Assert.Equal(75, Bar("PlayerManaBar"));
        Assert.NotNull(Find("MagicBolt(Clone)"));
        Assert.False(Clickable("Attack"));
        Do("wait 1.8");
        Assert.Null(Find("MagicBolt(Clone)"));
        Assert.Equal(30, Find("Boss1").GetComponent<HealthSystem>().currentHealth);
        Assert.Equal(30, Bar("EnemyHealthBar"));
        // With 20 mana, below the 25 a cast costs, Magic stays off even once Attack is back, and
        // Do reports the refused click as text.
        player.GetComponent<BattleSystem>().currentMana = 20;
        Do("wait 1");
        Assert.True(Clickable("Attack"));
        Assert.Equal("Magic can't be clicked now\n", Do("click Magic"));
    }

    [Fact]
    public void TheEnemysTurnHitsThroughBothDefencesWithTheButtonsLocked() {
        // Enemy1 drops from 20 to 15, a hit of 5. Defences of 2 and 3 sum to 5 and cost the player
        // 5. The next test's sum of 12 gains the player 2, and both results fit a 10-point enemy
        // hit less the sum.
        StartBattle(false);
        player.GetComponent<HealthSystem>().defence = 2;
        player.GetComponent<HealthSystem>().playerDefence = 3;
        Do("click Attack");
        Assert.False(Clickable("Attack"));
        Do("wait 0.8");
        Assert.Equal(15, Find("Enemy1").GetComponent<HealthSystem>().currentHealth);
        Assert.Equal(100, player.GetComponent<HealthSystem>().currentHealth);
        Assert.False(Clickable("Magic"));
        // The extra 0.4 seconds lands the enemy's reply, and only then do the bar and both buttons
        // come back.
        Do("wait 0.4");
        Assert.Equal(95, player.GetComponent<HealthSystem>().currentHealth);
        Assert.Equal(95, Bar("PlayerHealthBar"));
        Assert.True(Clickable("Attack"));
        Assert.True(Clickable("Magic"));
    }

    [Fact]
    public void AHitWeakerThanTheDefencesPassesOnItsNegativeDamage() {
        // Defences of 8 and 4 sum to 12, and health ends at 102, above the starting 100, because
        // the negative damage is added rather than stopped at zero.
        StartBattle(false);
        player.GetComponent<HealthSystem>().defence = 8;
        player.GetComponent<HealthSystem>().playerDefence = 4;
        Do("click Attack");
        Do("wait 1.3");
        Assert.Equal(102, player.GetComponent<HealthSystem>().currentHealth);
    }

    [Fact]
    public void ABattleOnContactWonWithTheSwordPaysGoldAndXpAndLevelsUp() {
        // Three full exchanges take Enemy1 from 20 to 5 at 5 a swing, and the fourth swing kills
        // it, which pays 10 gold and 50 XP on top of the 60 set here.
        StartBattle(false);
        player.GetComponent<XPSystem>().currentXP = 60;
        for (int swing = 0; swing < 3; swing++) {
            Do("click Attack");
            Do("wait 1.3");
        }
        Do("click Attack");
        Do("wait 0.6");
        // Health read at the kill and 0.7 seconds later must match, so a dead enemy makes no
        // reply.
        float healthAtKill = player.GetComponent<HealthSystem>().currentHealth;
        Do("wait 0.7");
        Assert.Equal(healthAtKill, player.GetComponent<HealthSystem>().currentHealth);
        // Reaching 110 XP means level 2, which fits 10 more max health, 1 defence and 2 more
        // attack than the starting 100, 0 and 5.
        Assert.Equal(10, player.GetComponent<GoldSystem>().currentGold);
        Assert.Equal(110, player.GetComponent<XPSystem>().currentXP);
        Assert.Equal(2, player.GetComponent<XPSystem>().currentLVL);
        Assert.Equal(110, player.GetComponent<HealthSystem>().maxHealth);
        Assert.Equal(1, player.GetComponent<HealthSystem>().defence);
        Assert.Equal(7, player.GetComponent<BattleSystem>().playerAttackDamage);
        // The canvas and buttons close at once, but the enemy object goes only half a second
        // later, after which currentEnemy compares equal to null.
        Assert.False(Find("BattleCanvas").activeSelf);
        Assert.False(Find("Attack").activeSelf);
        Do("wait 0.5");
        Assert.Null(Find("Enemy1"));
        Assert.True(player.GetComponent<BattleSystem>().currentEnemy == null);
        // Free again, a one-second walk takes the player from x 2 to 7.
        Do("move 1 0 1");
        Assert.Equal(7, player.transform.position.x, 3);
    }

    [Fact]
    public void DyingRestoresTheEnemyAndSendsThePlayerHomeAtHalfHealth() {
        // At 5 health the enemy's reply kills the player. Enemy1 is back at its full 20, the
        // player is at the origin with 50 health, and 0.2 seconds of walking gives x 1.
        StartBattle(false);
        player.GetComponent<HealthSystem>().currentHealth = 5;
        Do("click Attack");
        Do("wait 1.3");
        Assert.Equal(20, Find("Enemy1").GetComponent<HealthSystem>().currentHealth);
        Assert.Equal(new Vector3(0, 0).ToString(), player.transform.position.ToString());
        Assert.Equal(50, player.GetComponent<HealthSystem>().currentHealth);
        Assert.False(Find("BattleCanvas").activeSelf);
        Do("move 1 0 0.2");
        Assert.Equal(1, player.transform.position.x, 3);
    }

    [Fact]
    public void KillingTheLastBossClearsItsAreaAndShowsTheVictoryForThreeSeconds() {
        // With 1000 attack damage one swing ends the fight. The walk right then down reaches the
        // boss recorded in boss5Killed, while boss4Killed stays false.
        player.GetComponent<BattleSystem>().playerAttackDamage = 1000;
        Do("move 1 0 17");
        Do("move 0 -1 1");
        Do("wait 1.1");
        Do("click Attack");
        Do("wait 0.6");
        Assert.True(player.GetComponent<BossKills>().boss5Killed);
        Assert.False(player.GetComponent<BossKills>().boss4Killed);
        Assert.True(Find("VictoryText").activeSelf);
        // Half a second after the kill, Boss5 and Enemy5 are removed and Enemy4 remains.
        Do("wait 0.5");
        Assert.Null(Find("Boss5"));
        Assert.Null(Find("Enemy5"));
        Assert.NotNull(Find("Enemy4"));
        // VictoryText is still up 2.5 seconds after the kill and gone by 3.5, which brackets its
        // three seconds.
        Do("wait 2");
        Assert.True(Find("VictoryText").activeSelf);
        Do("wait 1");
        Assert.False(Find("VictoryText").activeSelf);
    }
}
