/*
 * Moves a spawned bolt along the x axis each physics step. It is destroyed on touching the
 * player's current battle enemy or an object tagged WallofDeath, or after about 3 seconds.
 */
using Microsoft.Win32.SafeHandles;
using UnityEngine;

public class MagicBolt : MonoBehaviour
{
    public float magicSpeed;
    public float magicDamage;
    private float deathtimer = 0;
    private void FixedUpdate()
    {
        transform.position = transform.position + new Vector3(magicSpeed * Time.deltaTime, 0);
        deathtimer = deathtimer + Time.deltaTime;
        // Lifetime cap: with magicSpeed 10 the bolt travels about 30 units before it is removed.
        if (deathtimer > 3)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("1");
        if (collision.gameObject == GameObject.FindGameObjectWithTag("Player").GetComponent<BattleSystem>().currentEnemy)
        {
            Destroy(gameObject);
        }
        else if (collision.gameObject.tag == "WallofDeath")
        {
            Destroy(gameObject);
        }
    }
}
