/*
 * Builds a fixed scene in code: a player carrying most of the game's scripts; five side-by-side
 * areas, each with an enemy, a boss and an ambush prefab; a battle canvas, a following camera, a
 * shop and a pause menu. The constructor clears FrameLoop first, so any earlier scene is dropped.
 * It then sets every reference and inspector value before the single FrameLoop.Step at its end,
 * which is where each live script's Start first runs. Make, Text, Bar, Button and Enemy are the
 * small builders everything passes through. Each new object lists itself with FrameLoop in
 * creation order, the order that look and Find follow.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that the game's scripts expect, with every inspector value that they read, as
/// the engine would load it, and runs its first step. Prefabs sit under the inactive Prefabs object,
/// so they take no part in the loop.
/// </summary>
public class GameScene {

    /// <summary>
    /// The player carries AreaSelection, BattleSystem, PlayermovementScript, HealthSystem,
    /// XPSystem, GoldSystem, BossKills and Shop, so GetComponent on it finds any of them.
    /// </summary>
    public GameObject player;

    public GameScene() {
        // Clearing also resets input and the frame count, and restarts the random generator from
        // Random.seed.
        FrameLoop.Clear();
        GameObject prefabs = new GameObject("Prefabs");
        // While Prefabs is inactive its children are skipped by look, FindObjectOfType,
        // FindGameObjectWithTag and the frame loop, though Find still reaches them by name.
        prefabs.SetActive(false);
        // The player starts at the origin, inside Area1's zone, which covers x from -10 to 10.
        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();

        // Five areas side by side, each with an enemy and its boss standing in it and an enemy
        // prefab for ambushes.
        List<GameObject> areas = new List<GameObject> { null };
        List<GameObject> ambushEnemies = new List<GameObject>();
        for (int area = 1; area <= 5; area++) {
            GameObject zone = Make("Area" + area, null, true);
            // Zones are 20 wide and centred 20 apart, so Area3 is centred at x 40 and covers 30 to
            // 50, with y from -15 to 15.
            zone.transform.position = new Vector3((area - 1) * 20, 0);
            BoxCollider2D zoneBox = zone.AddComponent<BoxCollider2D>();
            zoneBox.size = new Vector3(20, 30);
            zoneBox.isTrigger = true;
            // The null placed first puts Area1 at index 1, so IndexOf in AreaSelection yields the
            // area number directly.
            areas.Add(zone);
            // With 1 by 4 boxes set 6 above and below the centre line, neither the enemy nor the
            // boss touches a player standing at height 0.
            Enemy("Enemy" + area, area, false, null).transform.position = new Vector3((area - 1) * 20 + 5, 6);
            Enemy("Boss" + area, area, true, null).transform.position = new Vector3((area - 1) * 20 + 5, -6);
            // Made under Prefabs, ambush enemies stay out of play and get no BossSuicide.
            ambushEnemies.Add(Enemy("AmbushEnemy" + area, area, false, prefabs));
        }
        AreaSelection areaSelection = player.AddComponent<AreaSelection>();
        areaSelection.areaGameObjects = areas;
        // The first step's trigger contact with Area1's zone sets this to 1 as well.
        areaSelection.currentArea = 1;

        GameObject battleCanvas = Make("BattleCanvas", null, true);
        BattleSystem battleSystem = player.AddComponent<BattleSystem>();
        battleSystem.playerAttackDamage = 5;
        battleSystem.playerMagicDamage = 10;
        battleSystem.magicDamageMultiplier = 5;
        battleSystem.maxMana = 100;
        battleSystem.offset = new Vector3(-3, 0);
        battleSystem.BattleCanvas = battleCanvas;
        battleSystem.battleBeginText = Text("BattleBeginText", battleCanvas, false, "Battle!");
        // Order matters: Attack is index 0 and Magic index 1, which MagicBoltButton points at.
        // Both buttons start inactive even though the canvas is active.
        battleSystem.UIObjects = new List<GameObject> { Button("Attack", battleCanvas, false, battleSystem.StartBasicAttackCoroutine), Button("Magic", battleCanvas, false, battleSystem.MagicBoltSendCoroutine) };
        battleSystem.MagicBoltButton = battleSystem.UIObjects[1];
        battleSystem.PlayerHealthBar = Bar("PlayerHealthBar", battleCanvas);
        battleSystem.PlayerManaBar = Bar("PlayerManaBar", battleCanvas);
        battleSystem.EnemyHealthBar = Bar("EnemyHealthBar", battleCanvas);
        battleSystem.BossHealthBar = Bar("BossHealthBar", battleCanvas);
        // The bolt is active itself but sits under Prefabs, so only a copy made by Instantiate,
        // which lands at the root, takes part in the loop.
        battleSystem.MagicBolt = Make("MagicBolt", prefabs, true);
        battleSystem.MagicBolt.AddComponent<MagicBolt>().magicSpeed = 5;
        BoxCollider2D boltBox = battleSystem.MagicBolt.AddComponent<BoxCollider2D>();
        boltBox.size = new Vector3(0.5f, 0.5f);
        boltBox.isTrigger = true;

        PlayermovementScript movement = player.AddComponent<PlayermovementScript>();
        movement.encounterThreshold = 997;
        // Index 0 repeats Area1's ambush enemy so that index n holds area n's prefab, matching
        // areaGameObjects.
        movement.enemyGameObjects = new List<GameObject> { ambushEnemies[0] };
        movement.enemyGameObjects.AddRange(ambushEnemies);
        player.AddComponent<HealthSystem>().maxHealth = 100;
        XPSystem xpSystem = player.AddComponent<XPSystem>();
        xpSystem.lvlHealth = 10;
        xpSystem.lvlDefence = 1;
        xpSystem.lvlAttack = 2;
        player.AddComponent<GoldSystem>();
        // VictoryText starts inactive at the root.
        player.AddComponent<BossKills>().victoryText = Text("VictoryText", null, false, "Victory! Every area is free.");

        GameObject camera = Make("Camera", null, true);
        // The camera starts at its normal offset from the player at the origin.
        camera.transform.position = new Vector3(0, 0, -10);
        NewCameraMovement cameraMovement = camera.AddComponent<NewCameraMovement>();
        cameraMovement.target = player.transform;
        cameraMovement.offset = new Vector3(0, 0, -10);
        cameraMovement.battleOffset = new Vector3(1.5f, 0, -10);

        // BuildShop needs player already set, since it adds Shop to it.
        BuildShop();
        BuildPauseMenu();
        FrameLoop.Step();
    }

    void BuildShop() {
        GameObject shopKeeper = Make("Shop", null, true);
        // The keeper's solid 1 by 1 box sits 4 left of the start; the player's box first touches
        // it once their centres are under 1 apart on both axes.
        shopKeeper.tag = "Shop";
        shopKeeper.transform.position = new Vector3(-4, 0);
        shopKeeper.AddComponent<BoxCollider2D>();
        // The panel starts hidden, and its children are made active, so showing the panel alone
        // reveals them all.
        GameObject panel = Make("ShopPanel", null, false);
        Shop shop = player.AddComponent<Shop>();
        shop.shop = panel;
        shop.GoldText = Text("GoldText", panel, true, "");
        shop.DamageText = Text("DamageText", panel, true, "");
        shop.SwordCostText = Text("SwordCostText", panel, true, "");
        // Each listener is bound to this Shop instance on the player.
        shop.SwordButton = Button("SwordButton", panel, true, shop.BuySword);
        shop.HealthText = Text("HealthText", panel, true, "");
        shop.ArmorCostText = Text("ArmorCostText", panel, true, "");
        shop.ArmorButton = Button("ArmorButton", panel, true, shop.BuyArmor);
        shop.DefenceText = Text("DefenceText", panel, true, "");
        shop.ShieldCostText = Text("ShieldCostText", panel, true, "");
        shop.ShieldButton = Button("ShieldButton", panel, true, shop.BuyShield);
        shop.HealthPotionCostText = Text("HealthPotionCostText", panel, true, "");
        shop.HealthPotionButton = Button("HealthPotionButton", panel, true, shop.BuyHealthPotion);
        shop.ManaPotionCostText = Text("ManaPotionCostText", panel, true, "");
        shop.ManaPotionButton = Button("ManaPotionButton", panel, true, shop.BuyMagicPotion);
        // No field holds CloseShop, so it is reached only by its listener or by name.
        Button("CloseShop", panel, true, shop.closeShop);
        // All four lists hold five entries each.
        shop.itemCosts = new List<int> { 20, 50, 100, 200, 400 };
        shop.swordDamages = new List<int> { 3, 6, 10, 15, 25 };
        shop.armorHealths = new List<int> { 20, 40, 70, 100, 150 };
        shop.shieldArmors = new List<int> { 1, 2, 3, 5, 8 };
    }

    void BuildPauseMenu() {
        // The menu root is active and carries EscapeMenuScripts, Save and Load together, while
        // every button and panel under it starts inactive.
        GameObject pauseMenu = Make("PauseMenu", null, true);
        EscapeMenuScripts menu = pauseMenu.AddComponent<EscapeMenuScripts>();
        pauseMenu.AddComponent<Save>();
        pauseMenu.AddComponent<Load>();
        // Index 2 drinks a health potion and index 5 a mana potion, as EscapeMenuScripts reads them.
        menu.menuElements = new List<GameObject> { Button("Resume", pauseMenu, false, menu.ResumeButton), Button("Save", pauseMenu, false, menu.SaveButton), Button("DrinkHealthPotion", pauseMenu, false, menu.DrinkHealthPotionButton), Button("Load", pauseMenu, false, menu.LoadButton), Button("Stats", pauseMenu, false, menu.StatsPanel), Button("DrinkManaPotion", pauseMenu, false, menu.DrinkManaPotionButton), Button("Quit", pauseMenu, false, menu.QuitButton) };
        menu.saveElements = Make("SavePanel", pauseMenu, false);
        menu.loadElements = Make("LoadPanel", pauseMenu, false);
        for (int slot = 1; slot <= 3; slot++) {
            // A for loop shares one variable across iterations, so each lambda gets its own copy;
            // without it every slot button would pass 4.
            int chosen = slot;
            Button("SaveSlot" + slot, menu.saveElements, true, () => menu.ActuallySave(chosen));
            Button("LoadSlot" + slot, menu.loadElements, true, () => menu.actuallyLoad(chosen));
        }
        // One NoButton handler serves the save, load and quit panels.
        Button("SaveNo", menu.saveElements, true, menu.NoButton);
        Button("LoadNo", menu.loadElements, true, menu.NoButton);
        menu.confirmQuit = Make("ConfirmQuit", pauseMenu, false);
        Button("QuitYes", menu.confirmQuit, true, menu.actuallyQuit);
        Button("QuitNo", menu.confirmQuit, true, menu.NoButton);
        menu.pausedText = Text("PausedText", pauseMenu, false, "Paused");
        menu.StatsPanelObjects = Make("StatsPanel", pauseMenu, false);
        StatsPanel statsPanel = menu.StatsPanelObjects.AddComponent<StatsPanel>();
        statsPanel.StatsItems = new List<GameObject>();
        // Twelve empty text lines are made and held in StatsItems in creation order.
        for (int line = 1; line <= 12; line++) {
            statsPanel.StatsItems.Add(Text("StatsLine" + line, menu.StatsPanelObjects, true, ""));
        }
        Button("Back", menu.StatsPanelObjects, true, menu.OutOfStatsPanel);
    }

    static GameObject Make(string name, GameObject parent, bool active) {
        GameObject gameObject = new GameObject(name);
        // A null parent leaves the object at the root; the GameObject constructor has already
        // listed it with FrameLoop.
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject Text(string name, GameObject parent, bool active, string text) {
        GameObject gameObject = Make(name, parent, active);
        gameObject.AddComponent<TextMeshProUGUI>().text = text;
        return gameObject;
    }

    /// <summary>
    /// Bars start hidden, as the battle shows them.
    /// </summary>
    static GameObject Bar(string name, GameObject parent) {
        GameObject gameObject = Make(name, parent, false);
        // HealthBar's slider is the Slider on the same object, which look shows as value of
        // maxValue.
        gameObject.AddComponent<HealthBar>().slider = gameObject.AddComponent<Slider>();
        return gameObject;
    }

    static GameObject Button(string name, GameObject parent, bool active, System.Action onClick) {
        GameObject gameObject = Make(name, parent, active);
        gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return gameObject;
    }

    static GameObject Enemy(string name, int area, bool isBoss, GameObject parent) {
        GameObject enemy = Make(name, parent, true);
        enemy.tag = "Enemy";
        HealthSystem health = enemy.AddComponent<HealthSystem>();
        // Stats grow linearly with the area: Enemy3 gets 60 health, 30 gold, 150 xp and 20 damage,
        // while Boss3 gets 150 health, 150 gold, 450 xp and 25 damage.
        health.maxHealth = isBoss ? 50 * area : 20 * area;
        health.gold = isBoss ? 50 * area : 10 * area;
        health.xp = isBoss ? 150 * area : 50 * area;
        EnemyTurnHandler handler = enemy.AddComponent<EnemyTurnHandler>();
        handler.isBoss = isBoss;
        // The area is stored on both EnemyTurnHandler and NormalEnemyTurn.
        handler.enemyArea = area;
        NormalEnemyTurn turn = enemy.AddComponent<NormalEnemyTurn>();
        turn.enemyArea = area;
        turn.damage = isBoss ? 10 + 5 * area : 5 + 5 * area;
        enemy.AddComponent<Animator>();
        // Standing enemies leave once their area's boss is killed.
        if (parent == null) {
            enemy.AddComponent<BossSuicide>();
        }
        // The box reaches 2 above and 2 below the enemy's position.
        enemy.AddComponent<BoxCollider2D>().size = new Vector3(1, 4);
        return enemy;
    }
}
