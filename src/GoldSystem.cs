using UnityEngine;

/// <summary>
/// Holds the player's gold, which grows when enemies die.
/// </summary>
public class GoldSystem : MonoBehaviour
{
    //declare variables
    public float currentGold = 0;
    
    //define variables
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
