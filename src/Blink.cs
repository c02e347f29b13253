/*
 * Toggles this object's Image on and off every _duration seconds, forever, from a coroutine
 * started in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Blink : MonoBehaviour
{
	private Image _led;
	public float _duration = 0.5f;

	// ---- MonoBehaviour API

	void Start()
	{
		_led  = GetComponent<Image>();
		StartCoroutine(DoBlink());
	}

	private IEnumerator DoBlink()
	{
		while (true) {
			yield return new WaitForSeconds(_duration);
			_led.enabled = !_led.enabled;
		}
	}
}
