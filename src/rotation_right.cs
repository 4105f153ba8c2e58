/*
 * Spins about local z, opposite to rotation_left, speed degrees per second.
 */
using UnityEngine;
 
public class rotation_right : MonoBehaviour {
 
    public int speed = 20;
     
    void Update () {
        
        transform.Rotate(Vector3.back * Time.deltaTime * speed);
    }
}
