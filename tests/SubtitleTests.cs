/*
 * Exercises both subtitle components against a played narration clip. Each test sets the subtitle
 * and language preferences, builds a text target and a speaker through Build, fills the subtitle
 * list, advances the player loop and checks the shown text. The asserted timings treat each
 * entry's duration as the moment after playback starts when that line appears.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class SubtitleTests
{
    [Fact]
    public void SubtitleManagerShowsLinesAtTheirTimesOnlyWhenOn()
    {
        Stage.New();
        PlayerPrefs.SetString("subtitle", "on");
        PlayerPrefs.SetString("language", "English");
        var (subtitles, audio, text) = Build<SubtitleManager>();
        subtitles.subtitleList = new List<SubtitleManager.subtitle>
        {
            new SubtitleManager.subtitle { ja = "おはよう", en = "Morning", duration = 1f },
            new SubtitleManager.subtitle { ja = "うん", en = "Yes", duration = 2.5f, isKomi = true },
        };
        // One tick before Play, so the timings below count from playback.
        PlayerLoop.Run(0.02f);
        audio.Play();
        PlayerLoop.Run(0.9f);
        // At 0.9 s the first entry's 1 s mark has not been reached, so nothing is shown yet.
        Assert.Equal("", text.text);
        PlayerLoop.Run(0.2f);
        // At 1.1 s the first line appears in English, wrapped in the ENGLISH style tag.
        Assert.Equal("<style=\"ENGLISH\">Morning", text.text);
        PlayerLoop.Run(1.5f);
        // At 2.6 s the second entry's 2.5 s mark has passed; its isKomi flag adds the Listener
        // style and a dash prefix.
        Assert.Equal("<style=\"Listener\">—— <style=\"ENGLISH\">Yes", text.text);

        // With subtitles off, 2 s of playback, well past the 1 s entry, must still leave the text
        // empty.
        PlayerPrefs.SetString("language", "Japanese");
        PlayerPrefs.SetString("subtitle", "off");
        (subtitles, audio, text) = Build<SubtitleManager>();
        subtitles.subtitleList = new List<SubtitleManager.subtitle> { new SubtitleManager.subtitle { ja = "おはよう", duration = 1f } };
        PlayerLoop.Run(0.02f);
        audio.Play();
        PlayerLoop.Run(2f);
        Assert.Equal("", text.text);
    }

    [Fact]
    public void SubtitleManager1ColoursListenerLinesAndStopsOnRequest()
    {
        Stage.New();
        // Upper-case values are expected to count the same as on and Japanese for this component.
        PlayerPrefs.SetString("subtitle", "ON");
        PlayerPrefs.SetString("language", "JAPANESE");
        var (subtitles, audio, text) = Build<SubtitleManager1>();
        subtitles.subtitleList = new List<SubtitleManager1.subtitle>
        {
            new SubtitleManager1.subtitle { ja = "うん", en = "Yes", duration = 1f, isKomi = true },
            new SubtitleManager1.subtitle { ja = "おはよう", en = "Morning", duration = 2.5f },
        };
        PlayerLoop.Run(0.02f);
        audio.Play();
        PlayerLoop.Run(1.1f);
        Assert.Equal("うん", text.text);
        // This isKomi line takes the component's listener colour rather than a style tag.
        Assert.Equal(subtitles.listener, text.color);
        subtitles.stopCoroutine();
        // After stopping, 3.1 s in total passes the second entry's 2.5 s mark, yet the first line
        // stays.
        PlayerLoop.Run(2f);
        Assert.Equal("うん", text.text);
    }

    /// <summary>
    /// Puts the subtitle component on the same object as its AudioSource, with a 10 s clip named
    /// "line" to match the _name set below; the text target is a separate object.
    /// </summary>
    static (T, AudioSource, TextMeshProUGUI) Build<T>() where T : MonoBehaviour, new()
    {
        var text = Host.Object("Text").AddComponent<TextMeshProUGUI>();
        var speaker = Host.Object("Narration");
        var audio = speaker.AddComponent<AudioSource>();
        audio.clip = new AudioClip("line", 10f);
        var subtitles = speaker.AddComponent<T>();
        Host.Set(subtitles, "_text", text);
        Host.Set(subtitles, "_name", "line");
        return (subtitles, audio, text);
    }
}
