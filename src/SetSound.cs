/*
 * Each frame, seeds default Sound and Music volumes of 0.5 on first start, then copies the stored
 * values onto whichever audio sources are assigned.
 */
using UnityEngine;

public class SetSound : MonoBehaviour
{
    public AudioSource Sound;
    public AudioSource Music;
    public AudioSource[] SoundPlanes;
    private void Update()
    {
        // GetInt returns 0 for a missing key, so a fresh install takes this branch once, and the
        // stored flag skips it afterwards.
        if (PlayerPrefs.GetInt("FirstStart") == 0)
        {
            PlayerPrefs.SetFloat("Sound", 0.5f);
            PlayerPrefs.SetFloat("Music", 0.5f);
            PlayerPrefs.SetInt("FirstStart", 1);
        }
        if (Sound != null)
        {
            Sound.volume = PlayerPrefs.GetFloat("Sound");
        }
        if (Music != null)
        {
            Music.volume = PlayerPrefs.GetFloat("Music");
        }
    }
}
