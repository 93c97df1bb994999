/*
 * Tracks experience and level, and on each level-up adds fixed health, defence and attack amounts
 * to the player's HealthSystem and BattleSystem.
 */
using UnityEngine;

public class XPSystem : MonoBehaviour
{
    public int currentXP = 0;
    public int currentLVL = 1;
    /// <summary>
    /// Amounts that LevelUp adds, the same at every level.
    /// </summary>
    public int lvlHealth,lvlDefence,lvlAttack;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void AddXP(int xp)
    {   
        currentXP += xp;
        // Integer division truncates before Mathf.Round, so x is the number of whole hundreds of
        // XP: 250 XP gives 2.
        float x = Mathf.Round(currentXP/100);
        // Levels come at 100, 300, 600, 1000, 1500, 2100 and 2800 XP. Checks run in order and each
        // sees any level raised before it, so one large gain can climb several levels: from level
        // 1, AddXP(650) gives x = 6 and reaches level 4.
        if(x>=1)
        {
            if(currentLVL==1)
                {
                    LevelUp();
                }
        }
        if(x>=3)
        {
            if(currentLVL==2)
                {
                    LevelUp();
                }
        }
        if(x>=6)
        {
            if(currentLVL==3)
                {
                    LevelUp();
                }
        }
        if(x>=10)
        {
            if(currentLVL==4)
                {
                    LevelUp();
                }
        }
        if(x>=15)
        {
            if(currentLVL==5)
                {
                    LevelUp();
                }
        }
        if(x>=21)
        {
            if(currentLVL==6)
                {
                    LevelUp();
                }
        }
        // There is no check past level 7, so AddXP never raises the level above 8.
        if(x>=28)
        {
            if(currentLVL==7)
                {
                    LevelUp();
                }
        }
        
    }
    void LevelUp()
    {
        currentLVL++;
        gameObject.GetComponent<HealthSystem>().maxHealth+=lvlHealth;
        gameObject.GetComponent<HealthSystem>().defence+=lvlDefence;
        gameObject.GetComponent<BattleSystem>().playerAttackDamage+=lvlAttack;
    }
    
}
