/*
 * Sets its slider from the stored Music or Sound volume, chosen by the GameObject's name,
 * defaulting to 1 when nothing is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeLoad : MonoBehaviour {
  public AudioSource _audioSource;

  void Start () {
    if (transform.name == "Music slider") {
      GetComponent<Slider>().value = PlayerPrefs.GetFloat("Music", 1);
	
	}

	if (transform.name == "Sound slider")
	{
		GetComponent<Slider>().value = PlayerPrefs.GetFloat("Sound", 1);
	}
	}
}
