using UnityEngine;

/// <summary>
/// Shows only the model of the plane chosen in the hangar.
/// </summary>
public class PlaneSelector : MonoBehaviour
{
    public GameObject[] _planes; // One model per plane

    // ---- MonoBehaviour API

    void Start()
    {
        int currentPlane = FindObjectOfType<GameManager>().CurrentPlane;

        for (int i = 0; i < _planes.Length; i++)
        {
            _planes[i].SetActive(i == currentPlane);
        }
    }
}
