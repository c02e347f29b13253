/*
 * Moves a shadow under the aircraft each frame by raycasting from a follow point, and turns the
 * current plane's shadow to the aircraft's heading. Start finds the aircraft, the light-direction
 * object and the current plane index by name, then enables the shadow at that index.
 */
using UnityEngine;

public class ShadowCaster : MonoBehaviour
{
    public int shadowDistance = 5000;
    public GameObject aircraft;
    public GameObject shadowCasterLoc;
    public GameObject lightDirection;
    public GameObject shadow;
    public GameObject[] shadows;
    private int curPlane;
    void Start()
    {
        aircraft = GameObject.Find("Airplane");
        lightDirection = GameObject.Find("LightDirection");
        curPlane = GameObject.Find("GameManager").GetComponent<GameManager>().CurrentPlane;
        // curPlane must be a valid index into shadows, since both Start and Update index the array
        // with it.
        shadows[curPlane].SetActive(true);
    }

    void Update()
    {
        transform.position = shadowCasterLoc.transform.position;
        RaycastHit hit;
        // When the ray hits nothing, the shadow is not moved to the zero hit point.
        bool hasHit = Physics.Raycast(transform.position, lightDirection.transform.position, out hit, shadowDistance);
        shadows[curPlane].transform.localEulerAngles = new Vector3(0f, aircraft.transform.eulerAngles.y, 0f);
        // The 0.25 lift keeps the shadow just above the hit surface.
        if (hasHit) shadow.transform.position = new Vector3(hit.point.x, hit.point.y + 0.25f, hit.point.z);
        // Past 100 units from the caster, the local position shrinks by 10% each frame, pulling
        // the shadow toward its parent, and the shadow takes the aircraft's full rotation instead
        // of yaw only.
        if (Vector3.Distance(shadow.transform.position, transform.position) > 100f)
        {
            shadow.transform.localPosition *= 0.9f;
            shadows[curPlane].transform.localEulerAngles = aircraft.transform.eulerAngles;
        }
    }
}
