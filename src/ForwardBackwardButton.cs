/*
 * Shifts this UI element's anchored Y to _newY while the button is held, and restores the position
 * recorded in Start on release, leaving X unchanged.
 */
using UnityEngine;

public class ForwardBackwardButton : MonoBehaviour
{
	[SerializeField]
	private float _newY;

	private RectTransform _recttransform;

	private Vector2 _originalPosition;
	private Vector2 _newPosition;

	// ---- MonoBehaviour API

	public void OnButtonDown()
	{
		_recttransform.anchoredPosition = _newPosition;
	}

	public void OnButtonUp()
	{
		_recttransform.anchoredPosition = _originalPosition;
	}

	void Start()
	{
		_recttransform = GetComponent<RectTransform>();
		_originalPosition = _recttransform.anchoredPosition;
		_newPosition = _recttransform.anchoredPosition;
		_newPosition.y = _newY;
	}
}
