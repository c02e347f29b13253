using UnityEngine;

public class PauseButton : MonoBehaviour
{
	public GameObject _pauseScreen;

	// ---- API

	// Attach to the UI button
	public void Pause()
	{
		// Throws if no GameManager exists in the scene.
		FindObjectOfType<GameManager>().PauseGame();
		_pauseScreen.SetActive(true);
	}
}
