/*
 * At start, picks 1 or 2 at random (the upper bound is exclusive) and writes the matching y value
 * into the object's rotation.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour
{   
    // Start is called before the first frame update
    void Start()
    {
        int r = Random.Range(1, 3);
        if (r == 1)
        {        
            Quaternion rotation = transform.rotation;
            rotation.y = 180;
            gameObject.transform.rotation = rotation;
        }

        if (r == 2)
        {           
            Quaternion rotation = transform.rotation;
            rotation.y = 0;
            gameObject.transform.rotation = rotation;
        }
    }
}
