using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour
{
    public Slider volumeSlider;

    /// <summary>
    /// The value is set before the listener is added, so this first assignment does not call
    /// SetVolume.
    /// </summary>
    void Start()
    {
        // Set the initial value of the slider to the current global volume
        volumeSlider.value = AudioListener.volume;

        // Add a listener to the slider to update the global volume when the slider is dragged
        volumeSlider.onValueChanged.AddListener(SetVolume);
    }

    public void SetVolume(float volume)
    {
        // Set the global volume
        AudioListener.volume = volume;
    }
}
