/*
 * Sets the "Master" and "Music" parameters of an audio mixer from slider values, converting each
 * linear value to decibels as 20 times its base-10 logarithm.
 */
using UnityEngine;
using UnityEngine.Audio;

public class VolumeController : MonoBehaviour
{
    public AudioMixer masterMixer;

    //Setting master volume
    public void SetLevelMaster(float sliderValue)
    {
        Debug.Log("SliderValue Master: " + sliderValue);
        masterMixer.SetFloat("Master", Mathf.Log10(sliderValue) * 20);
    }

    //Setting music sound level
    public void SetLevelMusic(float sliderValue)
    {
        Debug.Log("Music level before maths: " + sliderValue);
        // For example, a slider value of 0.5 becomes about -6 dB, and 1 becomes 0 dB.
        sliderValue = Mathf.Log10(sliderValue) * 20;
        Debug.Log("SliderValue Music: " + sliderValue);
        masterMixer.SetFloat("Music", sliderValue);
    }
}
