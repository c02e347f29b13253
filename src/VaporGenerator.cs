/*
 * Fades in the start color of a line renderer by height. It is transparent at or below trailStart,
 * grows toward full above trailFull, and the end color stays transparent black.
 */
using UnityEngine;

public class VaporGenerator : MonoBehaviour
{
    public LineRenderer trailMat;
    public int trailStart = 100;
    public int trailFull = 250;
    void Update()
    {
        if (trailMat == null)
        {
            trailMat = GetComponent<LineRenderer>();
        }
        // With the defaults, a height of 175 gives an alpha of (175-100)/(250-100) = 0.5, and the
        // float position makes this a float division.
        if (transform.position.y > trailFull)
        {
            trailMat.SetColors(new Color(255, 255, 255, 255), new Color(0, 0, 0, 0));
        }
        else if (transform.position.y > trailStart)
        {
            // Alpha rises from 0 at trailStart to 1 at trailFull.
            trailMat.SetColors(new Color(255, 255, 255, (transform.position.y - trailStart)/(trailFull-trailStart)), new Color(0, 0, 0, 0));

        }
        else
        {
            trailMat.SetColors(new Color(255, 255, 255, 0), new Color(0, 0, 0, 0));
        }
    }
}
