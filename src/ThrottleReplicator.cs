/*
 * Eases a local throttle toward the parent aircraft's throttle input by 20% of the gap per second,
 * and keeps it between 0 and 1.
 */
using UnityEngine;

public class ThrottleReplicator : MonoBehaviour {

	private GAircraft aircraft;
	public float throttle;
	void Start () {
		aircraft = GetComponentInParent<GAircraft>();
	}
	
	// Update is called once per frame
	void Update () {
		if (throttle != aircraft.inputThrottle_output) {
			throttle += (aircraft.inputThrottle_output - throttle) * Time.deltaTime * 0.2f;
			throttle = Mathf.Clamp(throttle, 0f, 1f);
		}
	}
}
