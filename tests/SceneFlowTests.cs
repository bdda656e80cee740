/*
 * Checks scene flow: SceneLoader timing, the logo's fade into the next scene, RamdomSplash, the
 * scene frame's saved audio levels, fade-in, button and quit, and Switcher's hidden scene menu.
 * Tests set fields through Host.Set or directly and advance game time with PlayerLoop.Run. They
 * read the loaded scene from Stage.Active, mostly through LoadsAfter, which pins each load to a
 * 0.2 s window.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class SceneFlowTests
{
    [Fact]
    public void SceneLoaderLoadsAfterDurationAndFromTheLogoAfterTheFade()
    {
        Stage.New();
        var loader = Host.Object("Loader").AddComponent<SceneLoader>();
        Host.Set(loader, "scene", "01");
        Host.Set(loader, "duration", 2f);
        LoadsAfter(2f, "01");

        var group = HiddenForeground();
        var foreground = group.gameObject;
        var logo = Host.Object("Logo").AddComponent<SceneLoader>();
        Host.Set(logo, "scene", "02");
        Host.Set(logo, "duration", 2f);
        Host.Set(logo, "isLogo", true);
        Host.Set(logo, "foreground", foreground);
        // With isLogo set, the foreground is shown by 2.1 s. Scene 02 loads about 1.4 s later, by
        // which time the foreground has faded to alpha 1.
        PlayerLoop.Run(2.1f);
        Assert.True(foreground.activeSelf);
        LoadsAfter(1.4f, "02");
        Assert.Equal(1f, group.alpha);
    }

    [Fact]
    public void RamdomSplashShowsExactlyOneObject()
    {
        Stage.New();
        var objects = Enumerable.Range(0, 4).Select(i => Host.Object("Splash" + i)).ToArray();
        foreach (var splash in objects) splash.SetActive(false);
        Host.Object("Splash").AddComponent<RamdomSplash>().objects = objects;
        PlayerLoop.Run(0.02f);
        Assert.Single(objects, o => o.activeSelf);
    }

    [Fact]
    public void SceneManagerFadesInRestoresLevelsAndLoadsNextSceneOnTouch()
    {
        Stage.New();
        // Levels are saved for Master, BGM and Voice but not SE. One frame later the mixer must
        // hold BGM -5 and Voice -3.
        PlayerPrefs.SetFloat("Master", -10f);
        PlayerPrefs.SetFloat("BGM", -5f);
        PlayerPrefs.SetFloat("Voice", -3f);
        var frame = Host.SceneFrame("04", out var button);
        frame.audioMixer = new AudioMixer();
        frame.strings = new[] { "Master", "BGM", "SE", "Voice" };
        PlayerLoop.Run(0.02f);
        Assert.True(frame.audioMixer.GetFloat("BGM", out var bgm) && bgm == -5f);
        Assert.True(frame.audioMixer.GetFloat("Voice", out var voice) && voice == -3f);
        // The fade begins as a single CanvasGroup at alpha 1 and is gone 1.5 s later.
        Assert.Equal(1f, Object.FindObjectsOfType<CanvasGroup>().Single().alpha);
        PlayerLoop.Run(1.5f);
        Assert.Empty(Object.FindObjectsOfType<CanvasGroup>());

        frame.ActiveButton();
        Assert.True(button.activeSelf);
        frame.TouchedButton();
        var image = button.transform.GetChild(0);
        // The touch plays the "touched" clip and sets Touched on the button's first child, and
        // scene 04 follows 3.5 s later.
        Assert.Equal("touched", image.GetComponent<AudioSource>().clip.name);
        Assert.True(image.GetComponent<AudioSource>().isPlaying);
        Assert.True(image.GetComponent<Animator>().GetBool("Touched"));
        LoadsAfter(3.5f, "04");

        var quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        frame.EndGame();
        // Application.quitting is static, so the handler is removed at once to keep it from
        // staying attached for later tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void SwitcherShowsButtonsAfterAHoldAndLoadsTheChosenScene()
    {
        Stage.New();
        var buttons = new[] { Host.Object("Button0"), Host.Object("Button1") };
        foreach (var b in buttons) b.SetActive(false);
        var group = HiddenForeground();
        var foreground = group.gameObject;
        var switcher = Host.Object("Switcher").AddComponent<Switcher>();
        switcher.button = buttons;
        switcher.foreground = foreground;

        // Three fingers are held for 1 s, one is lifted for a frame, then the G key is held. The
        // buttons are still hidden 1 s into the key hold and shown by 1.3 s.
        for (var id = 0; id < 3; id++) Input.fingers[id] = new Vector2(50, 50);
        PlayerLoop.Run(1f);
        Input.fingers.Remove(2);
        PlayerLoop.Run(0.02f);
        Input.fingers.Clear();
        Input.keys.Add(KeyCode.G);
        PlayerLoop.Run(1f);
        Assert.False(buttons[0].activeSelf);
        PlayerLoop.Run(0.3f);
        Assert.All(buttons, b => Assert.True(b.activeSelf));
        Input.keys.Clear();

        // Disable hides the buttons again. SwitchScene(3) shows the foreground and loads scene 03
        // about 3.5 s later, fully faded in.
        switcher.Disable();
        Assert.All(buttons, b => Assert.False(b.activeSelf));
        switcher.SwitchScene(3);
        Assert.True(foreground.activeSelf);
        LoadsAfter(3.5f, "03");
        Assert.Equal(1f, group.alpha);
    }

    /// <summary>The named scene is not yet loaded just before the given time, and is just after.</summary>
    static void LoadsAfter(float seconds, string scene)
    {
        // Run rounds to whole 0.02 s frames. For 2 s this runs 95 frames, checks, then runs 10
        // more, so the load must fall between 1.9 and 2.1 s.
        PlayerLoop.Run(seconds - 0.1f);
        Assert.NotEqual(scene, Stage.Active);
        PlayerLoop.Run(0.2f);
        Assert.Equal(scene, Stage.Active);
    }

    /// <summary>A transparent foreground that starts inactive, as the scenes have it.</summary>
    static CanvasGroup HiddenForeground()
    {
        var foreground = Host.Object("Foreground");
        var group = foreground.AddComponent<CanvasGroup>();
        // Alpha 0 and inactive, so a test can see the code under test both activate it and fade it
        // up to 1.
        group.alpha = 0;
        foreground.SetActive(false);
        return group;
    }
}
