/*
 * Plays short clips at random, based on this object's name. Each object picks one of two clips at
 * a pitch drawn from a fixed table, with randomised reverb and volume, and starts it with a small
 * chance per frame. A one-second counter runs from Start. The t key toggles a timer. While the
 * timer is on, no new clip starts once the counter reaches the set play time. The e key moves the
 * counter to just before that point.
 */
using UnityEngine;

public class doppelganger_conversation_2025: MonoBehaviour
{
    AudioSource aud1;
    /// <summary>
    /// Playback-speed factors in ascending order, with 1 meaning normal speed. Each object's branch
    /// picks from a slice of this table.
    /// </summary>
    float[] pitches = new float[13];

    AudioClip sound1 ;
    AudioClip sound2;
    AudioClip sound3;
    AudioClip sound4;
    AudioClip sound5;
    AudioClip sound6;
    AudioClip sound7;
    AudioClip sound8;
    AudioClip sound9;
    AudioClip sound10;
    AudioClip sound11;
    AudioClip sound12;
    /// <summary>
    /// Each array holds the two clips for one object name, filled in Start.
    /// </summary>
    AudioClip[] sounds1 = new AudioClip[2];
    AudioClip[] sounds2 = new AudioClip[2];
    AudioClip[] sounds3 = new AudioClip[2];
    AudioClip[] sounds4 = new AudioClip[2];
    AudioClip[] sounds5 = new AudioClip[2];
    AudioClip[] sounds6 = new AudioClip[2];

    //debugging timer stuff
    bool canDoTimer = true;
    bool timerOn = false;
    /// <summary>
    /// The play time is in seconds and counted by tickTock. Start sets the same 17 × 60 = 1020.
    /// </summary>
    int totalPlayTime = 17*60;
    int seconds;
    int currentSeconds;
    int waitTime = 1;

    /// <summary>
    /// Start draws the first volume from this range. Once a pitch of 1 or higher lowers the volume
    /// to volumeMin, nothing here raises it again.
    /// </summary>
    float volumeMax = 0.4f;
    float volumeMin = 0.05f;

    bool firstTime = true;

    // Use this for initialization
    void Start()
    {

        totalPlayTime = 60*17; //transition point at 17 minutes

        // Calls tickTock after one second, then once every second, whether or not the timer is on.
        InvokeRepeating("tickTock", 1, 1);

        // Reuses an AudioSource that is already on the object and adds one only if none exists.
        if (!gameObject.TryGetComponent(out aud1))
        {
            aud1 = gameObject.AddComponent<AudioSource>();
        }

        // Resources.Load looks under a Resources folder and returns null for a missing path, which
        // leaves that slot empty.
        sound1 = (AudioClip)Resources.Load("Sounds/1_1");
        sound2 = (AudioClip)Resources.Load("Sounds/1_3");
        sound3 = (AudioClip)Resources.Load("Sounds/2_1");
        sound4 = (AudioClip)Resources.Load("Sounds/2_3");
        sound5 = (AudioClip)Resources.Load("Sounds/3_1");
        sound6 = (AudioClip)Resources.Load("Sounds/3_3");
        sound7 = (AudioClip)Resources.Load("Sounds/4_1");
        sound8 = (AudioClip)Resources.Load("Sounds/4_9");
        sound9 = (AudioClip)Resources.Load("Sounds/5_1");
        sound10 = (AudioClip)Resources.Load("Sounds/5_9");
        sound11 = (AudioClip)Resources.Load("Sounds/6_1");
        sound12 = (AudioClip)Resources.Load("Sounds/6_7");

        sounds1[0] = sound1;
        sounds1[1] = sound2;
        sounds2[0] = sound3;
        sounds2[1] = sound4;
        sounds3[0] = sound5;
        sounds3[1] = sound6;
        sounds4[0] = sound7;
        sounds4[1] = sound8;
        sounds5[0] = sound9;
        sounds5[1] = sound10;
        sounds6[0] = sound11;
        sounds6[1] = sound12;

        aud1.volume = Random.Range(volumeMin, volumeMax);
        // A full 3D blend with linear rolloff means the volume fades linearly with distance
        // between 1 and 200 units. Setting Doppler to 0 keeps movement from bending the pitch.
        aud1.spatialize = true;
        aud1.spatialBlend = 1.0f;
        aud1.dopplerLevel = 0f;
        aud1.rolloffMode = AudioRolloffMode.Linear;
        aud1.minDistance = 1;
        aud1.maxDistance = 200;
        aud1.reverbZoneMix = Random.Range(0.25f, 0.95f);


        pitches[0] = 0.25f;
        pitches[1] = 0.33325f;
        pitches[2] = 0.375f;
        pitches[3] = 0.5f;
        pitches[4] = 0.6665f;
        pitches[5] = 0.75f;
        pitches[6] = 1;
        pitches[7] = 1.333f;
        pitches[8] = 1.5f;
        pitches[9] = 2f;
        pitches[10] = 2.666f;
        pitches[11] = 3f;
        pitches[12] = 4f;

    }


    public void tickTock()
    {
        // The message is logged only on the exact tick that equals totalPlayTime. Counting goes on
        // afterwards.
        seconds++;
        if (seconds == totalPlayTime)
        {
            Debug.Log("totalPlayTime of " + totalPlayTime + " reached, piece will end.");
        }
    }



    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so only 0 of 0..2499 passes: a 1-in-2500
    /// chance per call. At 60 fps that is about one start every 42 seconds on average.
    /// </summary>
    void playAutomatically()
    {
        if (!aud1.isPlaying)
        {
            if (Random.Range(0, 2500) < 1)
            {
                // An object whose name matches none of the branches keeps its current clip and
                // settings and still reaches Play.
                if (name == "doppelganger1")
                {
                    aud1.clip = (sounds1[Random.Range(0, sounds1.Length)]);//loads the clip

                    aud1.reverbZoneMix = Random.Range(0.25f, 0.99f);//randomize reverb mix each time

                    // Indices 5..8 give pitches 0.75, 1, 1.333 or 1.5.
                    aud1.pitch = pitches[Random.Range(5, 9)];//randomizes pitch
                    if (aud1.pitch >= 1)//avoids square wave sounds
                    {
                        aud1.volume = (volumeMin);//lowers volume
                    }
                }
                else if (name == "doppelganger2")
                {
                    aud1.clip = (sounds2[Random.Range(0, sounds2.Length)]);//loads the clip
                    // Indices 3..6 give pitches 0.5 to 1, so only 1 triggers the volume drop.
                    aud1.pitch = pitches[Random.Range(3, 7)];//randomizes pitch
                    if (aud1.pitch >= 1)//avoids square wave sounds
                    {
                        aud1.volume = (volumeMin);//lowers volume
                    }
                    aud1.reverbZoneMix = Random.Range(0.25f, 0.99f);//randomize reverb mix each time
                }
                else if (name == "doppelganger3")
                {
                    aud1.clip = (sounds3[Random.Range(0, sounds3.Length)]);//loads the clip

                    aud1.pitch = pitches[Random.Range(3, 7)];//randomizes pitch
                    if (aud1.pitch >= 1)//avoids square wave sounds
                    {
                        aud1.volume = (volumeMin);//lowers volume
                    }
                    aud1.reverbZoneMix = Random.Range(0.25f, 0.99f);//randomize reverb mix each time
                }
                else if (name == "doppelganger4")
                {
                    aud1.clip = (sounds4[Random.Range(0, sounds4.Length)]);//loads the clip

                    aud1.pitch = pitches[Random.Range(3, 7)];//randomizes pitch
                    aud1.reverbZoneMix = Random.Range(0.25f, 0.99f);//randomize reverb mix each time
                }
                else if (name == "doppelganger5")
                {
                    aud1.clip = (sounds5[Random.Range(0, sounds5.Length)]);//loads the clip

                    // Indices 3..8 give pitches 0.5 to 1.5. This branch and doppelganger6 never
                    // lower the volume, and their reverb mix of 0 drops the reverb-zone send.
                    aud1.pitch = pitches[Random.Range(3, 9)];//randomizes pitch
                    aud1.reverbZoneMix = 0;

                }
                else if (name == "doppelganger6")
                {
                    aud1.clip = (sounds6[Random.Range(0, sounds6.Length)]);//loads the clip

                    aud1.pitch = pitches[Random.Range(5, 9)];//randomizes pitch
                    aud1.reverbZoneMix = 0;
                }

                aud1.Play();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        //debugging
        //TIMING STUFF
        //-----------------------------
        if (Input.GetKeyUp("t") && canDoTimer)
        {
            // Each key release flips the timer, but canDoTimer is never set false here, so the
            // toggle is always active.
            if (!timerOn)
            {
                timerOn = true;
                Debug.Log("Timer On, will play for: " + totalPlayTime + " seconds.");
            }
            else if (timerOn)
            {
                timerOn = false;
                Debug.Log("Timer Off.");
            }
        }

        if (Input.GetKeyUp("e") && canDoTimer)
        {
            // Puts the counter two seconds short, so tickTock reaches the end point about two
            // seconds later.
            seconds = totalPlayTime - 2;
        }
        //-----------------------------

        //when the timer isn't on, just play autonomously
        if (timerOn == false && !aud1.isPlaying)
        {
            playAutomatically();
        }

        //otherwise, play autonomously until the total play time is reached
        if (timerOn == true && !aud1.isPlaying && seconds < totalPlayTime)
        {
            playAutomatically();
        }

    }
}
