/*
 * Loads a stored sound or music volume into its slider and audio sources at Start, then saves and
 * applies new values through OnValueChanged; isMusic picks which setting is used.
 */
using UnityEngine;
using UnityEngine.UI;


public class VolumeSlider : MonoBehaviour
{
    [SerializeField] private AudioSource[] _audioSources;
    [SerializeField] private bool isMusic;

    void Start()
    {
        float volume = 0f;

        if (!isMusic)
        {
            volume = PlayerPrefsHelper.GetSoundVolume();
        }
        else
        {
            volume = PlayerPrefsHelper.GetMusicVolume();
        }

        GetComponent<Slider>().value = volume;
        // Applies the volume directly as well, so the sources match the stored value even before
        // the slider is touched.
        SetVolume(volume);
    }

    public void OnValueChanged(float volume)
    {
        if (!isMusic)
        {
            PlayerPrefsHelper.SetSoundVolume(volume);
        }
        else
        {
            PlayerPrefsHelper.SetMusicVolume(volume);
        }

        SetVolume(volume);
    }

    private void SetVolume(float volume)
    {
        for (int i = 0; i < _audioSources.Length; i++)
        {
            _audioSources[i].volume = volume;
        }
    }
}
