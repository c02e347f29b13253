using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// Attach to Button (Script) in order to animate the button)
public class FireButtonAnimation : MonoBehaviour
{
	private const float _delay = 0.1f; // seconds
	// Sprites that must be attached manually in the designer
	public Sprite _idle; // Sprite of the button on idle
	public Sprite _fire; // Sprite of the button on fire

	public void Fire()
	{
		StartCoroutine(Play());
	}

	private IEnumerator Play()
	{
		// Fetched each press; quick repeated presses start overlapping coroutines, and each one
		// restores idle after 0.1 s.
		Image fireButton = GetComponent<Image>();

		fireButton.sprite = _fire;
		yield return new WaitForSeconds(_delay);
		fireButton.sprite = _idle;
	}
}
