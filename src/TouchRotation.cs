/*
 * Spins the weapon menu's current gun about its vertical axis while the player drags across this
 * UI object.
 */
using UnityEngine;

public class TouchRotation : MonoBehaviour
{
    public ChangeWeaponMenu change;
    public GameObject show_mes;

    public float speed = 10;
    public TouchRotation()
    {
    }

    void OnDrag()
    {
        Vector2 delta = UICamera.currentTouch.delta;
        if (change.now_gun != null)
        {
            // Only horizontal drag turns the gun: delta.x 5, speed 10 and deltaTime 0.02 give a -1
            // degree turn.
            change.now_gun.transform.Rotate(Vector3.up * Time.deltaTime * -speed * delta.x);
        }
    }
}
