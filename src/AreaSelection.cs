using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the area the player is in, so that a random encounter spawns that area's enemy.
/// </summary>
public class AreaSelection : MonoBehaviour {

    //declare variables
    public int currentArea;
    /// <summary>
    /// The area zones, indexed by area number as PlayermovementScript.enemyGameObjects is.
    /// </summary>
    public List<GameObject> areaGameObjects;

    //define variables
    void OnTriggerEnter2D(Collider2D collision) {
        // Any trigger that is not an area zone leaves the area as it is.
        int area = areaGameObjects.IndexOf(collision.gameObject);
        if (area != -1) {
            currentArea = area;
        }
    }
}
