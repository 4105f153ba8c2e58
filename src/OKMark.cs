/*
 * Empty behaviour: Start and Update do nothing on this object.
 */
using UnityEngine;

public class OKMark : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
