/*
 * Casts a ray 150 units straight down from this object when HeightCheck is called and sets
 * CargoUnlockAchievement if nothing is hit in that range; this class never clears the flag. Update
 * only draws the ray for scene debugging.
 */
using UnityEngine;

public class DropCargoHeightCheck : MonoBehaviour
{
    public GameObject helicopter;

    [HideInInspector]
    public bool CargoUnlockAchievement;

    private float rayLength = 150f;

    void Update()
    {
        Debug.DrawRay(transform.position, Vector3.down * rayLength, Color.red);
    }

    public void HeightCheck()
    {
        RaycastHit hitDown;

        Ray ray = new Ray(transform.position, Vector3.down);

        Physics.Raycast(ray, out hitDown, rayLength);

        DropCargoCondition conditionUI = FindObjectOfType<DropCargoCondition>();

        if(hitDown.transform != null)
        {
        }
        else
        {
            CargoUnlockAchievement = true;
        }
    }
}
