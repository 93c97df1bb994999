/*
 * Inventory item asset holding an icon and stat values.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Inventory/Item")]
public class Item : ScriptableObject
{
    //declare variables
    new public string name = "ItemName";
    public string itemType = "ItemType";
    public Sprite icon = null;
    public float damage = 0;
    public float defence = 0;
    public float health = 0;

    //define variables

}
