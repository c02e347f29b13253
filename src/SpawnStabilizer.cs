using UnityEngine;
using System.Collections;

// Attach this script for the aircraft to be levelled when spawning
public class SpawnStabilizer : MonoBehaviour
{
	[SerializeField]
	private float _timeToStabilize = 1.0f;

	// ---- MonoBehaviour API

	private IEnumerator Start()
	{
		Rigidbody rb = GetComponent<Rigidbody>();

		// Set angular drag to infinite to prevent any rotations
		float angularDrag = rb.angularDrag;
		// Infinite angular drag stops any spin while the body settles after spawning.
		rb.angularDrag = float.PositiveInfinity;

		// Wait until the stabilization time passes
		yield return new WaitForSeconds(_timeToStabilize);

		// Reset angular drag and cease to exist xD
		rb.angularDrag = angularDrag;
		// Only this component is removed; the aircraft keeps its restored drag.
		Destroy(this);
	}
}
