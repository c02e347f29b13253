/*
 * At start, collects every active AudioSource on this object and its children, and scales each
 * one's volume by the stored Sound setting.
 */
using UnityEngine;

public class SetSoundAirPlane : MonoBehaviour
{
    public AudioSource[] Sounds;
    // Use this for initialization
    void Start()
    {
        Sounds = GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < Sounds.Length; i++)
        {
            Sounds[i].volume = Sounds[i].volume * PlayerPrefs.GetFloat("Sound");
        }
    }
}
