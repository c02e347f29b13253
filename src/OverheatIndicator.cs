/*
 * Maps a heating value, clamped to 0–1, onto this object's Image fill between _min and _max.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverheatIndicator : MonoBehaviour
{
	private const float _min = 0.274f;
	private const float _max = 0.565f;

	// Reference to the mask image
	private Image _mask;

	// ---- MonoBehaviour API

	void Start()
	{
		_mask = GetComponent<Image>();
	}

	// ------ API

	public void SetHeatingValue(float heating)
	{
		heating = Mathf.Clamp01(heating);
		// For example, a heating value of 0.5 gives a fill of about 0.42.
		_mask.fillAmount = Mathf.Lerp(_min, _max, heating);
	}
}
