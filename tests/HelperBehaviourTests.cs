using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>First-commit helper MonoBehaviours run through the player loop in simulated time.</summary>
public class HelperBehaviourTests
{
    static void SetField(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    // Nothing in the program opens a scene holding AmbientSoundPlayer: this test stays as the short
    // example of that piece, built by hand as a scene would hold it.
    [Fact]
    public void AmbientSoundPlayerPlaysClipsAfterRandomGapsWithoutOverlap()
    {
        EngineLoop.Reset();
        var go = new GameObject("Ambient");
        go.SetActive(false);
        var player = go.AddComponent<AmbientSoundPlayer>();
        SetField(player, "_sounds", new[] { AudioClip.Create("a", 44100, 1, 44100, false), AudioClip.Create("b", 44100, 1, 44100, false) });
        go.SetActive(true);
        AudioSource source = go.GetComponent<AudioSource>();

        var starts = new List<float>();
        bool wasPlaying = false;
        while (Time.time < 40f)
        {
            EngineLoop.Step(0.05f);
            if (source.isPlaying && !wasPlaying)
            {
                starts.Add(Time.time);
            }
            wasPlaying = source.isPlaying;
        }

        Assert.True(starts.Count >= 4);
        Assert.InRange(starts[0], 2.5f, 7.6f);
        for (int i = 1; i < starts.Count; i++)
        {
            // Each clip lasts 1 s, then a gap of 2.5 to 7.5 s follows.
            Assert.InRange(starts[i] - starts[i - 1], 3.45f, 8.6f);
        }
    }
}
