/*
 * Animates a reverb zone like the other reverb animator, with diffusion and density also swept.
 * Every frame, each moving value steps by its increment and flips direction on reaching a bound,
 * and all values are then written to the zone. The step is per frame, not per second.
 */
using UnityEngine;

public class reverbAnimator4 : MonoBehaviour {
	
	public AudioReverbZone reverbZone;
	
	int rzRoom = -1000; //-10000-0 (Mute =-10000 dB)
	
	float incDecayHFRatio = 0.001f;
	float rzDecayHFRatio = 0.12f; //0.1-2.0 (0.1-2) 
	
	float incDecayTime = 0.0025f;
	/// <summary>
	/// The decay sweep starts at 5.12 and climbs 0.0025 per frame to 19.99, taking about 5948
	/// frames before turning back toward 1.111.
	/// </summary>
	float rzDecayTime = 5.12f; //0.1-20 sec (0.1-20)
	
	int incReverb = 1;
	int rzReverb = -2000; //-10000-2000 (Mute = -10000 dB)
	
	float rzReverbDelay = 0.001f;
	int incReflections = 1;
	int rzReflections = -10000; //-10000-1000 (Mute = -10000 dB) 
	
	float rzReflectionsDelay = 0.1f;

    float incDiffusion = 0.01f;
	float rzDiffusion =  0.1f; //0-100 (percent) 100% (default)

    float incDensity = 0.05f;
    float rzDensity = 50f; //0-100 (percent) 100% (default)

    // Use this for initialization
    void Start()
	{
		// The user preset is set so the per-frame property writes are not overridden by a preset.
		reverbZone = GetComponent<AudioReverbZone>();
		reverbZone.enabled = true;
		reverbZone.reverbPreset = AudioReverbPreset.User;
		reverbZone.minDistance = 5555;
		reverbZone.maxDistance = 5555;
	}

    // Update is called once per frame
    void Update()
    {
        reverbZone.room = rzRoom;
        // A value can step one increment past a bound before reversing. For example, 1.999 + 0.001
        // reaches 2 and turns.
        rzDecayHFRatio = rzDecayHFRatio + incDecayHFRatio;
        if (rzDecayHFRatio <= 0.11f) incDecayHFRatio *= -1;
        if (rzDecayHFRatio >= 2) incDecayHFRatio *= -1;
        reverbZone.decayHFRatio = rzDecayHFRatio;

        rzDecayTime = rzDecayTime + incDecayTime;
        if (rzDecayTime <= 1.111f) incDecayTime *= -1;
        if (rzDecayTime >= 19.99f) incDecayTime *= -1;
        reverbZone.decayTime = rzDecayTime;

        rzReverb = rzReverb + incReverb;
        if (rzReverb <= -2001) incReverb *= -1;
        if (rzReverb >= 1000) incReverb *= -1;
        reverbZone.reverb = rzReverb;
        reverbZone.reverbDelay = rzReverbDelay;

        rzReflections = rzReflections + incReflections;
        if (rzReflections <= -10000) incReflections *= -1;
        if (rzReflections >= 1000) incReflections *= -1;
        reverbZone.reflections = rzReflections;
        reverbZone.reflectionsDelay = rzReflectionsDelay;

        // Climbing from 0.1 at 0.01 per frame takes about 9990 frames to reach 100.
        rzDiffusion = rzDiffusion + incDiffusion;
        if (rzDiffusion <= 0) incDiffusion *= -1;
        if (rzDiffusion >= 100) incDiffusion *= -1;
        reverbZone.diffusion = rzDiffusion;

        // Starts halfway and climbs 0.05 per frame, reaching 100 after 1000 frames and then
        // sweeping down to 0.
        rzDensity = rzDensity + incDensity;
        if (rzDensity <= 0) incDensity *= -1;
        if (rzDensity >= 100) incDensity *= -1;
        reverbZone.density = rzDensity;
    }

}
