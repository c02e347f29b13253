/*
 * Toggles between exterior and cockpit views by flipping the exterior camera and, for the plane
 * index held by GameManager, both the plane model and its cockpit, so the two arrays must share
 * indices.
 */
using UnityEngine;

public class CockpitCamera : MonoBehaviour {

    public GameObject[] _cockpits;
    public GameObject _exteriorCamera;
    public PlaneSelector _planeSelector;

	
    public void SwitchCamera()
    {
        _exteriorCamera.SetActive(!_exteriorCamera.activeSelf);

        int currentPlane = FindObjectOfType<GameManager>().CurrentPlane;

        _planeSelector._planes[currentPlane].SetActive(!_planeSelector._planes[currentPlane].activeSelf);
        _cockpits[currentPlane].SetActive(!_cockpits[currentPlane].activeSelf);
    }
}
