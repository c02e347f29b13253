using UnityEngine;
using UnityEngine.UI;

// Attach to the master game object of the HangarCanvas
public class Hangar : MonoBehaviour
{
	/// <summary>
	/// Selection wraps within 0..4 whatever the array lengths are, so _planeNames, _planeCost,
	/// _dots and _planes need at least 5 entries.
	/// </summary>
	private const int _blockCount = 5; // Number of asaults/fighters to unlock

	public GameObject[] _planes; // Plane representation
	// Plane names. Set these up in the inspector
	public string[] _planeNames;
	public int[] _planeCost;

	// Index dots. Attach from the designer
	public GameObject[] _dots;
	// Label with plane name
	public Text _nameLabel;
	// Buy button
	public GameObject _buyButton;
	// Not enough gold warning
	public GameObject _notEnoughGold;
	// Price tag
	public Text _priceTag;

	private GameManager _gameman;
	private GameProgress _gameProgress;
	private Gold _gold;

	private bool _initOK;
	// Currect selection, which means current plane selection
	private int _currentSelection;

	// ---- MonoBehaviour API

	void Start()
	{
		Init();
	}

	// ---- API

	// Attach to Next button
	public void NextPlane()
	{
		CyclePlane(true);
	}

	// Attach to Previous button
	public void PreviousPlane()
	{
		CyclePlane(false);
	}

	// Attach to buy ticket button
	public void UnlockPlane()
	{
		// Init is called lazily because button handlers can run before Start.
		Init();
		int planeIndex = _currentSelection;
		// The plane is unlocked and the button hidden only when Remove reports success.
		if (_gold.Remove(_planeCost[planeIndex])) {
			_gameProgress.UnlockPlane(planeIndex);
			_buyButton.SetActive(false);

			// Send analytic event :)
			string planeName = _planeNames[planeIndex];
			AnalyticEvents.BoughtPlane(planeName);
		} else {
			// Activate warning
			_notEnoughGold.SetActive(true);
		}
	}

	// ---- Private functions

	private void CyclePlane(bool forward)
	{
		// Init has to run before the old dot is hidden so that UpdateArea has already shown it.
		Init();
		_dots[_currentSelection].SetActive(false);

		if (forward) {
			_currentSelection++;
			if (_currentSelection >= _blockCount) {
				_currentSelection = 0;
			}
		} else {
			_currentSelection--;
			if (_currentSelection < 0) {
				_currentSelection = _blockCount - 1;
			}
		}

		UpdateArea();
	}

	private void Init()
	{
		// Guard makes repeated calls cheap; the lookups and the first UpdateArea happen only once.
		if (_initOK) {
			return;
		}
		// Init it baby
		_gameman = GameObject.FindWithTag(GameManager.Tag).GetComponent<GameManager>();
		_gameProgress = _gameman.GetComponent<GameProgress>();
		_gold = _gameman.GetComponent<Gold>();
		UpdateArea();

		_initOK = true;
	}

	private void UpdateArea()
	{
		// Turns on only the dot for the current selection; CyclePlane hides the previous one.
		_dots[_currentSelection].SetActive(true);
		_nameLabel.text = _planeNames[_currentSelection];

		// Lock or unlock by enabling or disabling the buy button
		bool unlocked = _gameProgress.IsPlaneUnlocked(_currentSelection);
		// The buy button is shown only for locked planes.
		_buyButton.SetActive(!unlocked);
		_priceTag.text = Gold.Format(_planeCost[_currentSelection]);

		UpdateHelicopter(_currentSelection);

		// Finally, save current plane selectino to the gameman
		_gameman.CurrentPlane = _currentSelection;
	}

	/* Deactivates all irrelevant planes and activates target. Just cool and 
		* better than the damn animations that never work
		*/
	public void UpdateHelicopter(int helicopter)
	{
		// Deactivate all helicopters
		for (int i = 0; i < _planes.Length; i++) {
			// All planes are deactivated first so exactly one stays active; the index must be
			// inside _planes.
			_planes[i].SetActive(false);
		}
		// Activate the target one
		_planes[helicopter].SetActive(true);
	}
}
