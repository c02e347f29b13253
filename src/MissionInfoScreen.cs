/*
 * An empty MonoBehaviour; it does nothing once attached.
 */
using UnityEngine;

public class MissionInfoScreen : MonoBehaviour
{
}
