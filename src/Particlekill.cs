using UnityEngine;

/// <summary>
/// Destroys its object x seconds after Start.
/// </summary>
public class Particlekill : MonoBehaviour
{
    // Pomocí tohohle skriptu mohu definovat čas odstranění objektu. Do proměnné 'x' vložíme sekundy
    public int x = 1;

    void Start()
    {
        // x is whole seconds. A value of 0 destroys the object at the end of the frame.
        Destroy(gameObject, x);
    }
}
