/*
 * Samples the pointer twice, at a press and about 0.1 seconds later, and draws a straight line
 * between the two points with this object's LineRenderer.
 */
using System.Collections;
using UnityEngine;

public class Swipe_Calculator : MonoBehaviour
{
    public GameObject sprite;

    private bool calculating;

    private Vector3 screenPointA, screenPointB;

    private float timeStart;
    private float timeStop = 0.1f;

    // Update is called once per frame
    void Update()
    {
        // A press made while a sample is still pending is ignored.
        if (Input.GetMouseButtonDown(0) && !calculating)
        {
            calculating = true;
            timeStart = Time.time;
            screenPointA = Input.mousePosition;
        }

        // The second point is taken on the first frame past 0.1 s, so the real delay depends on
        // frame timing.
        if (calculating && Time.time > timeStart + timeStop)
        {
            calculating = false;
            screenPointB = Input.mousePosition;
            CalculateForce();
        }
    }

    void CalculateForce()
    {
        // Both points go to world space with z forced to 0. The LineRenderer needs at least two
        // positions.
        Vector3 startVector = Camera.main.ScreenToWorldPoint(screenPointA);
        startVector.z = 0;

        Vector3 endVector = Camera.main.ScreenToWorldPoint(screenPointB);
        endVector.z = 0;

        LineRenderer line = GetComponent<LineRenderer>();

        line.SetPosition(0, startVector);
        line.SetPosition(1, endVector);
    }

    IEnumerator DrawLine(Vector2 a, Vector2 b, float speed)
    {
        LineRenderer line = GetComponent<LineRenderer>();

        line.SetPosition(0, a);
        line.SetPosition(1, b);

        return null;
    }
}
