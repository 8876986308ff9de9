/*
 * Checks the scene's scripts by driving the stub player loop from the tests. The constructor
 * resets the loop and input and sends console output to a StringWriter, so each test starts
 * without earlier tests' behaviours and can read what the scripts and stubs printed. Helpers add
 * objects that carry one component, run frames with a key or axis held, and find sound starts by
 * watching the output grow. Tests then assert on transforms, reverb fields, volumes and the log.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's static state (Time, Input, AudioListener): one collection, run in turn.
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

public class ScriptTests
{
    /// <summary>
    /// Sixty of these make one second, so a speed of 1 unit per second moves 1 unit over
    /// Frames(60).
    /// </summary>
    const float Frame = 1 / 60f;
    /// <summary>
    /// Gathers every line written to the console, from scripts and from AudioSource.Play alike;
    /// Plays compares its length before and after each frame.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public ScriptTests()
    {
        // Reset drops the behaviours and repeating calls that earlier tests added, which would
        // otherwise keep running in this test's frames, and clears the held keys; Time.now and
        // AudioListener.volume keep their values.
        PlayerLoop.Reset();
        System.Console.SetOut(output);
    }

    static T Add<T>(string name = "object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// The key and the axis are set again before every frame because Input.EndFrame forgets them
    /// once a frame ends; the axis is always given 1.
    /// </summary>
    static void Frames(int count, string held = null, string axis = null)
    {
        for (int i = 0; i < count; i++)
        {
            if (held != null)
                Input.Hold(held);
            if (axis != null)
                Input.SetAxis(axis, 1);
            PlayerLoop.RunFrame(Frame);
        }
    }

    // A voice as the scene holds it: the script adds its own AudioSource at Start.
    static AudioSource Voice(string name)
    {
        GameObject voice = Add<doppelganger_conversation_2025>(name).gameObject;
        // This frame runs the script's Start, and before it GetComponent would give null.
        Frames(1);
        return voice.GetComponent<AudioSource>();
    }

    // Each sound a voice starts: when, and how. The frames are short, so that a sound lasts thousands of them.
    List<(float time, string clip, float pitch, float volume, float mix)> Plays(AudioSource source, int frames)
    {
        var plays = new List<(float, string, float, float, float)>();
        for (int i = 0; i < frames; i++)
        {
            int before = output.GetStringBuilder().Length;
            // A frame of 1/6000 s, so 200000 of them span about 33.3 s of game time and 60000
            // about 10 s.
            PlayerLoop.RunFrame(Frame / 100);
            // Any text printed in the frame counts as a start, so nothing but the voice's Play may
            // write during these frames; the tuple reads the source's fields right after that
            // frame.
            if (output.GetStringBuilder().Length > before)
                plays.Add((Time.time, source.clip.name, source.pitch, source.volume, source.reverbZoneMix));
        }
        return plays;
    }

    [Fact]
    public void MouseLookTurnsAboutUpWithinMaximumX()
    {
        MouseLookNew look = Add<MouseLookNew>();
        look.maximumX = 30;
        Frames(120, axis: "Mouse X");
        // rotationX must stop at maximumX after 120 frames of full Mouse X.
        Assert.Equal(30, look.rotationX);
        Vector3 turned = look.transform.TransformDirection(new Vector3(1, 0, 0));
        // A 30° turn about up takes (1, 0, 0) to (cos 30°, 0, -sin 30°), so z is -0.5.
        Assert.Equal(-0.5f, turned.z, 0.001f);
    }

    [Fact]
    public void ShipFliesAlongItsOwnAxesUpAndDown()
    {
        GameObject ship = new GameObject("spaceship");
        ship.AddComponent<CharacterController>();
        ship.AddComponent<spaceship23>();
        Frames(60, axis: "Forward");
        // 60 frames of Forward at 1 move x by 1, one unit per second along the unturned ship's own
        // x axis.
        Assert.Equal(1, ship.transform.position.x, 0.001f);
        Frames(60, "Jump");
        // Jump for 60 frames raises y to 2 + 10/60, about 2.167.
        Assert.Equal(2 + 10 * Frame, ship.transform.position.y, 0.001f);
        Frames(60, "Fire1");
        // Fire1 for as many frames brings y back to 0.
        Assert.Equal(0, ship.transform.position.y, 0.001f);
        for (int i = 0; i < 60; i++)
        {
            // LeftAlt is held anew in each frame beside Fire1, as Frames holds only one name; the
            // expected -2 - 750/60 = -14.5 uses the same 75 as AltBoostsEndOnRelease.
            Input.Hold("LeftAlt");
            Frames(1, "Fire1");
        }
        Assert.Equal(-2 - 75 * 10 * Frame, ship.transform.position.y, 0.001f);
        ship.transform.localRotation = Quaternion.AngleAxis(90, Vector3.up);
        Frames(60, axis: "Forward");
        // Turned 90° about up, the ship's x axis points along -z, so the same Forward motion now
        // takes z from 0 to -1.
        Assert.Equal(-1, ship.transform.position.z, 0.001f);
    }

    [Fact]
    public void SliderShowsAndSetsTheVolume()
    {
        AudioListener.volume = 0.3f;
        Slider slider = Add<Slider>("slider");
        Add<VolumeControl>().volumeSlider = slider;
        Frames(1);
        // One frame runs VolumeControl's Start, which must copy AudioListener.volume into the
        // slider.
        Assert.Equal(0.3f, slider.value);
        // The setter fires onValueChanged only because 0.8 differs from the current 0.3.
        slider.value = 0.8f;
        Assert.Equal(0.8f, AudioListener.volume);
    }

    [Fact]
    public void VoicePlaysItsOwnSoundsOneAtATime()
    {
        AudioSource source = Voice("doppelganger1");
        var plays = Plays(source, 200000);
        // Empty where the WAV files are not under Assets/Resources beside the test program, as
        // Resources.Load then gives null and Play prints nothing.
        Assert.NotEmpty(plays);
        for (int i = 0; i < plays.Count; i++)
        {
            Assert.Contains(plays[i].clip, new[] { "1_1", "1_3" });
            Assert.Contains(plays[i].pitch, new[] { 0.75f, 1, 1.333f, 1.5f });
            if (i > 0)
                Assert.True(plays[i].time - plays[i - 1].time >= 1 / plays[i - 1].pitch - 0.001f);
        }
    }

    [Fact]
    public void TimerEndsThePieceAtSeventeenMinutes()
    {
        AudioSource source = Voice("doppelganger2");
        // t and e are each held for a single frame of their own.
        Frames(1, "t");
        Frames(1, "e");
        Frames(130);
        Assert.Contains("Timer On, will play for: 1020 seconds.", output.ToString());
        // The log must end on this line, so nothing is printed after it; Replace drops the \r that
        // WriteLine adds on Windows.
        Assert.EndsWith("totalPlayTime of 1020 reached, piece will end.\n", output.ToString().Replace("\r", ""));
        // No sound starts in the following 10 s.
        Assert.Empty(Plays(source, 60000));
    }

    static AudioReverbZone Sweep<T>(int frames) where T : MonoBehaviour, new()
    {
        GameObject obj = new GameObject("zone");
        AudioReverbZone zone = obj.AddComponent<AudioReverbZone>();
        // The zone starts disabled, so the later check that it is enabled shows the animator
        // turned it on.
        zone.enabled = false;
        obj.AddComponent<T>();
        Frames(frames);
        Assert.True(zone.enabled);
        Assert.Equal(AudioReverbPreset.User, zone.reverbPreset);
        Assert.Equal(5555, zone.minDistance);
        Assert.Equal(5555, zone.maxDistance);
        Assert.Equal(-1000, zone.room);
        // After 100 frames this gives decayHFRatio 0.22, reverb -1900 and reflections -9900.
        Assert.Equal(0.12f + frames * 0.001f, zone.decayHFRatio, 0.001f);
        Assert.Equal(-2000 + frames, zone.reverb);
        Assert.Equal(0.001f, zone.reverbDelay);
        Assert.Equal(-10000 + frames, zone.reflections);
        Assert.Equal(0.1f, zone.reflectionsDelay);
        return zone;
    }

    [Fact]
    public void ReverbSweepsWithFixedDiffusionAndDensity()
    {
        AudioReverbZone zone = Sweep<reverbAnimator3a>(100);
        // Besides Sweep's checks, reverbAnimator3a must end with decayTime 17.25, diffusion 0.1
        // and density 50.
        Assert.Equal(17.25f, zone.decayTime, 0.001f);
        Assert.Equal(0.1f, zone.diffusion);
        Assert.Equal(50, zone.density);
    }

    [Fact]
    public void ReverbSweepsDiffusionAndDensity()
    {
        AudioReverbZone zone = Sweep<reverbAnimator4>(100);
        // reverbAnimator4 must end with diffusion 1.1 and density 55 as well as decayTime 5.37.
        Assert.Equal(5.37f, zone.decayTime, 0.001f);
        Assert.Equal(1.1f, zone.diffusion, 0.001f);
        Assert.Equal(55, zone.density, 0.001f);
    }

    [Fact]
    public void RotatorsSpinOppositeWays()
    {
        Transform spin = Add<rotator>().transform, back = Add<rotator_negative>().transform;
        Frames(100);
        // Only x, y and z of each quaternion are checked: all small and positive for rotator, all
        // small and negative for rotator_negative; w is left out.
        foreach (float turn in new[] { spin.localRotation.x, spin.localRotation.y, spin.localRotation.z })
            Assert.InRange(turn, 0.0001f, 0.01f);
        foreach (float turn in new[] { back.localRotation.x, back.localRotation.y, back.localRotation.z })
            Assert.InRange(turn, -0.01f, -0.0001f);
    }

    [Fact]
    public void ScalerBreathesBetweenTwoAndThree()
    {
        Transform body = Add<scaler>().transform;
        int frames = 0;
        // Runs until x reaches 3, at most 25000 frames (about 417 s), counting the frames taken.
        for (; body.localScale.x < 3 && frames < 25000; frames++)
            Frames(1);
        Assert.InRange(body.localScale.x, 3, 3.001f);
        float lowest = 3;
        // Runs as many frames again, taking the smallest x after each; x must dip to 2 and be back
        // above 2.9 by the end.
        for (int i = 0; i < frames; i++, lowest = System.Math.Min(lowest, body.localScale.x))
            Frames(1);
        Assert.InRange(lowest, 1.999f, 2);
        Assert.True(body.localScale.x > 2.9f);
    }

    [Fact]
    public void ClampAngleWrapsOneTurnThenClamps()
    {
        // 370 wraps one turn to 10 inside -360..360, while 50 lies outside -30..30 and clamps to
        // 30.
        Assert.Equal(10, MouseLookNew.ClampAngle(370, -360, 360), 0.001f);
        Assert.Equal(-10, MouseLookNew.ClampAngle(-370, -360, 360), 0.001f);
        Assert.Equal(30, MouseLookNew.ClampAngle(50, -30, 30));
        Assert.Equal(-30, MouseLookNew.ClampAngle(-50, -30, 30));
    }

    [Fact]
    public void AltBoostsEndOnRelease()
    {
        CharacterController ship = Add<CharacterController>();
        ship.gameObject.AddComponent<spaceship23>();
        // Speed along x in units per second over one frame with Forward at 1 and the named key
        // held.
        float Step(string held)
        {
            float x = ship.transform.position.x;
            Input.Hold(held);
            Input.SetAxis("Forward", 1);
            PlayerLoop.RunFrame(Frame);
            return (ship.transform.position.x - x) / Frame;
        }
        Assert.Equal(75, Step("LeftAlt"), 0.01f);
        // The boost lasts while LeftAlt stays held, not only in its first frame; the frame after
        // release is back at 1.
        Assert.Equal(75, Step("LeftAlt"), 0.01f);
        Assert.Equal(1, Step(""), 0.01f);
        // RightAlt gives 5 rather than 75.
        Assert.Equal(5, Step("RightAlt"), 0.01f);
        Assert.Equal(1, Step(""), 0.01f);
    }

    [Theory]
    [InlineData("doppelganger2", "2_1", "2_3", 0.5f, 1, true)]
    [InlineData("doppelganger3", "3_1", "3_3", 0.5f, 1, true)]
    [InlineData("doppelganger4", "4_1", "4_9", 0.5f, 1, false)]
    [InlineData("doppelganger5", "5_1", "5_9", 0.5f, 1.5f, false)]
    [InlineData("doppelganger6", "6_1", "6_7", 0.75f, 1.5f, false)]
    [InlineData("doppelganger7", null, null, 0, 0, false)]
    public void EachVoiceHasItsSoundsPitchesAndMix(string name, string clip1, string clip2, float lowest, float highest, bool quieterHigh)
    {
        AudioSource source = Voice(name);
        var plays = Plays(source, 100000);
        // doppelganger7 must play nothing in 100000 short frames (about 16.7 s), and every other
        // voice must play at least once.
        Assert.Equal(clip1 == null, plays.Count == 0);
        foreach (var play in plays)
        {
            Assert.Contains(play.clip, new[] { clip1, clip2 });
            Assert.InRange(play.pitch, lowest, highest);
            // String comparison puts doppelganger5, 6 and 7 at or above doppelganger5, so their
            // plays need reverbZoneMix 0 and those of 2 to 4 must not have it.
            Assert.Equal(name.CompareTo("doppelganger5") >= 0, play.mix == 0);
            if (play.pitch >= 1)
                Assert.Equal(quieterHigh, play.volume == 0.05f);
        }
    }

    [Fact]
    public void TimerPressedTwiceIsOffAndVoicesPlayPastTheEnd()
    {
        AudioSource source = Voice("doppelganger3");
        Frames(1, "t");
        Frames(1);
        // t is pressed, released for a frame, then pressed again, so the timer goes on and then
        // off before e.
        Frames(1, "t");
        Frames(1, "e");
        Frames(130);
        Assert.Contains("Timer Off.", output.ToString());
        Assert.Contains("piece will end", output.ToString());
        // With the timer off, the voice still starts sounds in the next 10 s.
        Assert.NotEmpty(Plays(source, 60000));
    }

    [Fact]
    public void SweepTurnsBackAtItsBound()
    {
        // Sweep's checks also hold at 1100 frames: decayHFRatio 1.22, reverb -900, reflections
        // -8900.
        Assert.Equal(95, Sweep<reverbAnimator4>(1100).density, 0.15f);
    }

    [Fact]
    public void MouseLookUnfreezesARigidbody()
    {
        Rigidbody body = Add<Rigidbody>();
        body.freezeRotation = true;
        body.gameObject.AddComponent<MouseLookNew>();
        // One frame, which runs the script's Start, is enough to clear freezeRotation.
        Frames(1);
        Assert.False(body.freezeRotation);
    }
}
