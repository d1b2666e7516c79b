/*
 * Spins around the Z axis at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour {
    public int speed; //旋转速度

    void Update()
    {
        transform.Rotate(0,0,speed*Time.deltaTime);
    }
}
