/*
 * Asset type, made from the Enemy create menu, holding xp and gold values.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New EnemyStats", menuName = "Enemy")]
public class EnemyStats : ScriptableObject {

    public float xp = 0;
    public float gold = 0;
}
