/*
 * Drives the aircraft's engine, landing gear, crash and checkpoint sounds. Update maps the
 * smoothed throttle from the ThrottleReplicator on the same object to engine pitch and volume,
 * using the cockpit, propeller or default curves, and swaps the enabled engine sources when inside
 * changes. Gear starts a timed gear sequence that Update then advances. Death plays the crash and
 * silences every other source, only once.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public float gearTime = 3f;

	public AudioSource engineInside;
	public AudioSource engineIdle, engineFull;

	public AudioSource gearStart, gearMiddle, gearEnd;
	public AudioSource crash;
    public AudioSource crashWater;

	public AudioSource checkPoint;

	private ThrottleReplicator throttle;
	private float deployTime;

	private bool gear;

	/// <summary>
	/// Death clears isAlive so the crash plays only once.
	/// </summary>
	private bool isAlive = true;

	public bool prop;

	private bool inside, wasInside;

	/// <summary>
	/// A ThrottleReplicator must be on the same GameObject, because Update reads it every frame
	/// without a null check.
	/// </summary>
	void Start () {
		throttle = GetComponent<ThrottleReplicator>();

		engineFull.enabled = true;
		engineIdle.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (inside) {
			// At throttle 0.6 the cockpit source gets pitch 0.7 and a base volume of 0.7, and the
			// Sound setting then scales that volume.
			engineInside.pitch = 1f - throttle.throttle * 0.5f;
			engineInside.volume = (1f - throttle.throttle * 0.5f) * PlayerPrefs.GetFloat("Sound");
		} else if (prop) {
			engineIdle.pitch = 1f + throttle.throttle * 0.2f;
			engineIdle.volume = (0.8f + throttle.throttle * 0.2f) * PlayerPrefs.GetFloat("Sound");
			engineFull.pitch = 0.5f + throttle.throttle * 0.5f;
			engineFull.volume = (0.5f + throttle.throttle * 0.5f) * PlayerPrefs.GetFloat("Sound");
		} else {
			// At throttle 0, idle runs at pitch 1 and volume 0.75 while full runs at 0.5 and 0.25;
			// at throttle 1, idle drops to 0.5 and 0.25 while full rises to 1.25 and 0.75, so the
			// two crossfade.
			engineIdle.pitch = 1f - throttle.throttle * 0.5f;
			engineIdle.volume = (0.75f - throttle.throttle * 0.5f) * PlayerPrefs.GetFloat("Sound");
			engineFull.pitch = 0.5f + throttle.throttle * 0.75f;
			engineFull.volume = (0.25f + throttle.throttle * 0.5f) * PlayerPrefs.GetFloat("Sound");
		}

		// Comparing with wasInside toggles the sources only when inside changes, not on every
		// frame.
		if (inside != wasInside) {
			if (inside) {
				engineFull.enabled = false;
				engineIdle.enabled = false;
				engineInside.enabled = true;
			} else {
				engineFull.enabled = true;
                engineIdle.enabled = true;
                engineInside.enabled = false;
			}
			wasInside = inside;
		}

		if (gear) {
			// The middle gear sound starts one second after deployment and is played again
			// whenever it stops before gearTime is reached.
			if (Time.time >= deployTime + 1f && !gearMiddle.isPlaying) {
				gearMiddle.Play();
			}

			// Once gearTime has passed, the end sound plays and gear is cleared; the middle loop
			// then fades out below over the following frames.
			if (Time.time >= deployTime + gearTime) {
				gearEnd.Play();
				gear = false;
			}
		} else if (gearMiddle.isPlaying) {
			// Pitch and volume both fall by one unit per second, with volume scaled by Sound, so
			// from pitch 1 the loop stops after about one second.
			gearMiddle.pitch -= 1f * Time.deltaTime;
			gearMiddle.volume -= 1f * Time.deltaTime * PlayerPrefs.GetFloat("Sound");
			if (gearMiddle.pitch < 0) {
				gearMiddle.Stop();
			}
		}
	}

	public void Gear() {
		// A faded middle loop starts again at full pitch and volume.
		gearMiddle.pitch = 1f;
		gearMiddle.volume = PlayerPrefs.GetFloat("Sound");
		gearStart.Play();
		gear = true;
		deployTime = Time.time;
	}

	/// <summary>
	/// Water adds the splash sound on top of the regular crash sound.
	/// </summary>
	public void Death(bool water = false) {
		if (isAlive) {
			isAlive = false;
            if (water)
            {
                crashWater.Play();
            }
			crash.Play();

			engineFull.Stop();
			engineIdle.Stop();
			engineInside.Stop();

			gearStart.Stop();
			gearMiddle.Stop();
			gearEnd.Stop();
		}
	}

	public void CheckPoint() {
		checkPoint.Play();
	}
}
