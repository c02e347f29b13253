/*
 * An empty MonoBehaviour: it has no fields and no messages.
 */
using UnityEngine;

public class DropCargoCondition : MonoBehaviour
{
}
