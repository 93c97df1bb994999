/*
 * Smoothly follows a target at a fixed offset. During battle it snaps to a separate battleOffset
 * and stops following until EndBattleMode is called.
 */
using UnityEngine;

public class NewCameraMovement : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public Vector3 battleOffset;
    public float smoothSpeed = 0.125f;
    private bool inBattle = false;
    private void FixedUpdate()
    {
        if(inBattle == false) 
        {
            Vector3 desiredPosition = target.position + offset;
            // Each step covers smoothSpeed of the remaining gap: at 0.125, an 8-unit gap shrinks
            // by 1 unit.
            Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
            transform.position = smoothedPosition;
        }
    }
    public void BattleMode()
    {
        inBattle = true;
        transform.position = target.position + battleOffset;
    }
    public void EndBattleMode()
    {
        inBattle = false;
    }
}
