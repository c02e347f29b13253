using UnityEngine;
using UnityEngine.UI;

public class WaterIndicator : MonoBehaviour
{
	// Reference to the GO with helicopter logo
	public GameObject _indicatorGO;
	// Label that prints the current ammount of charges
	public Text _label;
	// Maximum amount of water charges
	public int _charges = 5;

	/// <summary>
	/// Starts from _charges when the indicator starts.
	/// </summary>
	private int _chargesLeft;

	// ---- API

	public void SpendCharge()
	{
		// No lower bound; spending past zero shows negative counts.
		_chargesLeft--;
		UpdateLabel();
	}

	// ---- MonoBehaviour API

	void Start ()
	{
		_chargesLeft = _charges;
		_indicatorGO.SetActive(true);
		UpdateLabel();
	}

	// ---- Private functions

	private void UpdateLabel()
	{
		_label.text = _chargesLeft + "/" + _charges;
	}
}
