// Plays the Unity player's part: builds the scene that a Unity user sets up in the editor, then runs a frame of 1/60 s for
// each line of standard input. A line's entries are separated by commas: Name=value moves axis Name, Slider=value drags
// the slider, any other entry is a key or button held in that frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Kept in the order of creation, which is the order of the report printed once input ends.
List<GameObject> objects = new List<GameObject>();
GameObject Add(string name)
{
    objects.Add(new GameObject(name));
    return objects[^1];
}

GameObject spaceship = Add("spaceship");
spaceship.AddComponent<CharacterController>();
spaceship.AddComponent<MouseLookNew>();
spaceship.AddComponent<spaceship23>();
for (int i = 1; i <= 6; i++)
    Add("doppelganger" + i).AddComponent<doppelganger_conversation_2025>();
GameObject zone3a = Add("reverb zone 3a");
GameObject zone4 = Add("reverb zone 4");
// Kept apart so that the report can print each zone's reverb settings after the run.
AudioReverbZone[] zones = { zone3a.AddComponent<AudioReverbZone>(), zone4.AddComponent<AudioReverbZone>() };
zone3a.AddComponent<reverbAnimator3a>();
zone4.AddComponent<reverbAnimator4>();
Add("rotator").AddComponent<rotator>();
Add("rotator_negative").AddComponent<rotator_negative>();
Add("scaler").AddComponent<scaler>();
Slider slider = Add("slider").AddComponent<Slider>();
// Assigned before the first frame, which is when Start runs for every behaviour added here.
Add("volume").AddComponent<VolumeControl>().volumeSlider = slider;

string line;
while ((line = Console.ReadLine()) != null)
{
    // Empty entries are dropped and the rest trimmed, so "Jump, ,Forward=1" holds Jump and moves
    // Forward.
    foreach (string entry in line.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
    {
        // Only the first two parts count, so "a=1=2" sets axis a to 1. An empty or unreadable
        // value makes float.Parse throw, which ends the run.
        string[] nameAndValue = entry.Split('=');
        if (nameAndValue.Length == 1)
            Input.Hold(entry);
        else if (nameAndValue[0] == "Slider")
            slider.value = float.Parse(nameAndValue[1], CultureInfo.InvariantCulture);
        else
            Input.SetAxis(nameAndValue[0], float.Parse(nameAndValue[1], CultureInfo.InvariantCulture));
    }
    // Every line runs a frame, even an empty one, which runs a frame with nothing held.
    PlayerLoop.RunFrame(1 / 60f);
}

foreach (GameObject obj in objects)
    Console.WriteLine($"{obj.name}: position {obj.transform.position}, rotation {obj.transform.localRotation}, scale {obj.transform.localScale}");
foreach (AudioReverbZone zone in zones)
    Console.WriteLine($"{zone.name}: enabled {zone.enabled}, preset {zone.reverbPreset}, distances {zone.minDistance}..{zone.maxDistance}, "
        + $"room {zone.room}, decayHFRatio {zone.decayHFRatio}, decayTime {zone.decayTime}, reverb {zone.reverb}, reverbDelay {zone.reverbDelay}, "
        + $"reflections {zone.reflections}, reflectionsDelay {zone.reflectionsDelay}, diffusion {zone.diffusion}, density {zone.density}");
Console.WriteLine($"slider {slider.value}, AudioListener.volume {AudioListener.volume}");
