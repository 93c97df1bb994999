/*
 * Runs an in-game shop on the player object: touching an object tagged Shop opens the panel and
 * sets the in-shop flag on BattleSystem and PlayermovementScript, and closeShop clears them again.
 * RefreshShop does most of the work. It prices potions by player level, works out the next sword,
 * shield and armor tier from the player's current stats, writes prices and stats to the labels and
 * enables only the buttons the player can afford. Each Buy method spends gold, applies the
 * purchase to the player's components and then calls RefreshShop, so the next tier and the button
 * states update at once. Start must have cached goldSystem before any refresh or purchase.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class Shop : MonoBehaviour
{

    /// <summary>
    /// Scene objects wired in the Inspector: the shop panel, label objects read through
    /// TextMeshProUGUI and button objects read through Button.
    /// </summary>
    public GameObject shop, DamageText, HealthText, DefenceText, SwordCostText, ArmorCostText, ShieldCostText, ManaPotionCostText, HealthPotionCostText, SwordButton, ShieldButton, ArmorButton, HealthPotionButton, ManaPotionButton, GoldText;
    /// <summary>
    /// Current prices, recomputed by RefreshShop and read by the Buy methods, so they only hold
    /// real prices after the shop has been refreshed once; a tier cost of 0 marks a maxed item.
    /// </summary>
    private int swordCost, armorCost, shieldCost, healthpotionCost, manapotionCost;
    [SerializeField]
   public List<int>  itemCosts;
   /// <summary>
   /// Stat value granted by each tier, indexed like itemCosts; each list needs at least five
   /// entries.
   /// </summary>
   public List<int> swordDamages,armorHealths,shieldArmors;
   GoldSystem goldSystem;

    // Start is called before the first frame update
    public void Start()
    {
        // Cached here and used by every price check and purchase, so this must run before the shop
        // first opens.
        goldSystem = gameObject.GetComponent<GoldSystem>();
        
    }

    


    // Update is called once per frame
    void Update()
    {
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {   
        if (collision.gameObject.tag=="Shop")
        {
            OpenShop();
            // Both flags are set so battle and movement code can tell the panel is open; closeShop
            // clears the same two flags.
            gameObject.GetComponent<BattleSystem>().inShop = true;
            gameObject.GetComponent<PlayermovementScript>().inShop = true;

        }
    }



    public void closeShop()
    {   
        gameObject.GetComponent<BattleSystem>().inShop = false;
        gameObject.GetComponent<PlayermovementScript>().inShop = false;
        shop.SetActive(false);
    }
    void OpenShop()
    {
        shop.SetActive(true);
        // Refreshing on every open keeps prices in step with the current level and gold.
        RefreshShop();
    }


    


    // upgrade functions
   public void BuyHealthPotion()
   {
     // There is no gold check in the Buy methods; they depend on RefreshShop having disabled the
     // button when gold is below the price.
     goldSystem.currentGold -= healthpotionCost;
     gameObject.GetComponent<HealthSystem>().healthPotions++;
     RefreshShop();
   }
   public void BuyMagicPotion()
   {
     goldSystem.currentGold -= manapotionCost;
     gameObject.GetComponent<BattleSystem>().manaPotions++;
     RefreshShop();
   }


    public void BuySword()
    {   
        goldSystem.currentGold-= swordCost;
        // The tier bought is found by matching the price RefreshShop set: if swordCost equals
        // itemCosts[2], damage becomes swordDamages[2]. All five checks run, so a later matching
        // index overrides an earlier one.
        if (swordCost == itemCosts[0])
        { gameObject.GetComponent<BattleSystem>().swordAttackDamage = swordDamages[0]; }
        if (swordCost == itemCosts[1])
        { gameObject.GetComponent<BattleSystem>().swordAttackDamage = swordDamages[1]; }
        if (swordCost == itemCosts[2])
        { gameObject.GetComponent<BattleSystem>().swordAttackDamage = swordDamages[2]; }
        if (swordCost == itemCosts[3])
        { gameObject.GetComponent<BattleSystem>().swordAttackDamage = swordDamages[3]; }
        if (swordCost == itemCosts[4])
        { gameObject.GetComponent<BattleSystem>().swordAttackDamage = swordDamages[4]; }
        RefreshShop();
    }
    public void BuyArmor()
    {  goldSystem.currentGold-= armorCost;
        // Uses the same price-to-tier matching as BuySword, setting maxPlayerHealth from
        // armorHealths.
        if (armorCost == itemCosts[0])
        { gameObject.GetComponent<HealthSystem>().maxPlayerHealth = armorHealths[0]; }
        if (armorCost == itemCosts[1])
        { gameObject.GetComponent<HealthSystem>().maxPlayerHealth = armorHealths[1]; }
        if (armorCost == itemCosts[2])
        { gameObject.GetComponent<HealthSystem>().maxPlayerHealth = armorHealths[2]; }
        if (armorCost == itemCosts[3])
        { gameObject.GetComponent<HealthSystem>().maxPlayerHealth = armorHealths[3]; }
        if (armorCost == itemCosts[4])
        { gameObject.GetComponent<HealthSystem>().maxPlayerHealth = armorHealths[4]; }
        RefreshShop();    
    }
    public void BuyShield()
    {   
        goldSystem.currentGold-= shieldCost;

        // Uses the same matching again, setting playerDefence from shieldArmors.
        if (shieldCost == itemCosts[0])
        { gameObject.GetComponent<HealthSystem>().playerDefence = shieldArmors[0]; }
        if (shieldCost == itemCosts[1])
        { gameObject.GetComponent<HealthSystem>().playerDefence = shieldArmors[1]; }
        if (shieldCost == itemCosts[2])
        { gameObject.GetComponent<HealthSystem>().playerDefence = shieldArmors[2]; }
        if (shieldCost == itemCosts[3])
        { gameObject.GetComponent<HealthSystem>().playerDefence = shieldArmors[3]; }
        if (shieldCost == itemCosts[4])
        { gameObject.GetComponent<HealthSystem>().playerDefence = shieldArmors[4]; }
        RefreshShop();
    }

    /// <summary>
    /// Set once the top tier is owned and never reset here; while true it keeps that item's button
    /// from being re-enabled.
    /// </summary>
    private bool maxSword = false;
    private bool maxArmor = false;
    private bool maxShield = false;

    void RefreshShop()
    {
        GoldText.GetComponent<TextMeshProUGUI>().text = gameObject.GetComponent<GoldSystem>().currentGold.ToString();
        // Potion prices scale with level: at level 3 a health potion costs 15 and a mana potion
        // 30.
        healthpotionCost = gameObject.GetComponent<XPSystem>().currentLVL*5;
        // The two opposite comparisons together set the button from affordability on every
        // refresh.
        if(goldSystem.currentGold<healthpotionCost) HealthPotionButton.GetComponent<Button>().interactable = false;
        if(goldSystem.currentGold>=healthpotionCost) HealthPotionButton.GetComponent<Button>().interactable = true;
        manapotionCost = gameObject.GetComponent<XPSystem>().currentLVL*10;
        if(goldSystem.currentGold<manapotionCost) ManaPotionButton.GetComponent<Button>().interactable = false;
        if(goldSystem.currentGold>=manapotionCost) ManaPotionButton.GetComponent<Button>().interactable = true;

        ManaPotionCostText.GetComponent<TextMeshProUGUI>().text = manapotionCost.ToString();
        HealthPotionCostText.GetComponent<TextMeshProUGUI>().text = healthpotionCost.ToString();

        //upgrade logic
        //sword upgrade
     if(gameObject.GetComponent<BattleSystem>().swordAttackDamage == 0)
        { 
            // Ladder: a stat of 0 offers tier 0, and a stat equal to tier i offers tier i+1 at
            // itemCosts[i+1]. For example, swordAttackDamage equal to swordDamages[1] sets
            // swordCost to itemCosts[2] and shows swordDamages[2]. The ifs have no else, so if
            // tier values differ only the matching one applies, and a stat matching no tier leaves
            // the previous cost in place.
            swordCost = itemCosts[0];
            DamageText.GetComponent<TextMeshProUGUI>().text =  swordDamages[0].ToString();
        }
     if(gameObject.GetComponent<BattleSystem>().swordAttackDamage == swordDamages[0])
        { 
            swordCost = itemCosts[1];
            DamageText.GetComponent<TextMeshProUGUI>().text = swordDamages[1].ToString();
        }
     if(gameObject.GetComponent<BattleSystem>().swordAttackDamage == swordDamages[1])
        { 
            swordCost = itemCosts[2];
            DamageText.GetComponent<TextMeshProUGUI>().text = swordDamages[2].ToString();
        }
     if(gameObject.GetComponent<BattleSystem>().swordAttackDamage == swordDamages[2])
        { 
            swordCost = itemCosts[3];
            DamageText.GetComponent<TextMeshProUGUI>().text = swordDamages[3].ToString();
        }
     if(gameObject.GetComponent<BattleSystem>().swordAttackDamage == swordDamages[3])        
        {
           swordCost = itemCosts[4];
           DamageText.GetComponent<TextMeshProUGUI>().text = swordDamages[4].ToString();
        }
        // At the top tier the price becomes 0 and the damage label shows 0, meaning nothing is
        // left to buy.
        if(gameObject.GetComponent<BattleSystem>().swordAttackDamage == swordDamages[4]) 
        { 
            SwordButton.GetComponent<Button>().interactable = false;
            swordCost = 0;
            maxSword = true;
            DamageText.GetComponent<TextMeshProUGUI>().text = "0";
        }
        
         SwordCostText.GetComponent<TextMeshProUGUI>().text = swordCost.ToString();
        // maxSword keeps the button off at max, since a cost of 0 would always be affordable.
        if(goldSystem.currentGold >= swordCost && maxSword == false)
        {
            SwordButton.GetComponent<Button>().interactable = true;
        }
        if(goldSystem.currentGold< swordCost) 
        {
            SwordButton.GetComponent<Button>().interactable = false;
        }
       
    //shield upgrade+++++++
    if(gameObject.GetComponent<HealthSystem>().playerDefence == 0) 
        {   
            // Shield uses the same ladder, keyed on playerDefence and shieldArmors.
            shieldCost = itemCosts[0];
            DefenceText.GetComponent<TextMeshProUGUI>().text = shieldArmors[0].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().playerDefence == shieldArmors[0]) 
        {   
            shieldCost = itemCosts[1];
            DefenceText.GetComponent<TextMeshProUGUI>().text = shieldArmors[1].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().playerDefence == shieldArmors[1]) 
        {   
            shieldCost = itemCosts[2];
            DefenceText.GetComponent<TextMeshProUGUI>().text = shieldArmors[2].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().playerDefence == shieldArmors[2]) 
        {   
            shieldCost = itemCosts[3];
            DefenceText.GetComponent<TextMeshProUGUI>().text = shieldArmors[3].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().playerDefence == shieldArmors[3]) 
        {   
            shieldCost = itemCosts[4];
            DefenceText.GetComponent<TextMeshProUGUI>().text = shieldArmors[4].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().playerDefence == shieldArmors[4]) 
        {   
            shieldCost = 0;
            maxShield = true;
            DefenceText.GetComponent<TextMeshProUGUI>().text = "0";


        }
        ShieldCostText.GetComponent<TextMeshProUGUI>().text = shieldCost.ToString();
        if(goldSystem.currentGold >= shieldCost && maxShield == false)
        {
            ShieldButton.GetComponent<Button>().interactable = true;
        }
        // Either short gold or a maxed shield turns the button off.
        if(goldSystem.currentGold< shieldCost || maxShield == true) 
        {
            ShieldButton.GetComponent<Button>().interactable = false;
        }

       //Armor upgrade+++++++
       if(gameObject.GetComponent<HealthSystem>().maxPlayerHealth == 0) 
        {   armorCost = itemCosts[0];
            // Armor uses the same ladder on maxPlayerHealth and armorHealths.
            HealthText.GetComponent<TextMeshProUGUI>().text = armorHealths[0].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().maxPlayerHealth == armorHealths[0]) 
        {   armorCost = itemCosts[1];
            HealthText.GetComponent<TextMeshProUGUI>().text = armorHealths[1].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().maxPlayerHealth == armorHealths[1]) 
        {   armorCost = itemCosts[2];
            HealthText.GetComponent<TextMeshProUGUI>().text = armorHealths[2].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().maxPlayerHealth == armorHealths[2]) 
        {   armorCost = itemCosts[3];
            HealthText.GetComponent<TextMeshProUGUI>().text = armorHealths[3].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().maxPlayerHealth == armorHealths[3]) 
        {   armorCost = itemCosts[4];
            HealthText.GetComponent<TextMeshProUGUI>().text = armorHealths[4].ToString();
        }
     if(gameObject.GetComponent<HealthSystem>().maxPlayerHealth == armorHealths[4]) 
        {   armorCost = 0;
            maxArmor = true;
            HealthText.GetComponent<TextMeshProUGUI>().text = "0";


        }
        ArmorCostText.GetComponent<TextMeshProUGUI>().text = armorCost.ToString();
        if(goldSystem.currentGold >= armorCost && maxArmor == false)
        {
            ArmorButton.GetComponent<Button>().interactable = true;
        }
        if(goldSystem.currentGold< armorCost || maxArmor == true) 
        {
            ArmorButton.GetComponent<Button>().interactable = false;
        }


    }   


}
