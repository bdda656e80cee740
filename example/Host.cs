// The host's part of the engine: what a loaded scene file and a finger on the screen would do,
// on the stand-ins of stubs/. Used by the example and the tests.
using System;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>A serialized field, private or public, as the scene file sets it.</summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static GameObject Object(string name, Vector3 position = default, Transform parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = position;
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    /// <summary>A finger goes down on the point for a frame, then lifts for a frame.</summary>
    public static void Tap(Vector3 position)
    {
        Input.fingers[0] = new Vector2(position.x, position.y);
        PlayerLoop.Run(0.02f);
        Input.fingers.Remove(0);
        PlayerLoop.Run(0.02f);
    }

    /// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
    public static void RunUntil(Func<bool> condition, float seconds)
    {
        for (var left = seconds; !condition() && left > 0; left -= 0.02f) PlayerLoop.Run(0.02f);
    }

    /// <summary>The frame every scene has: a _SceneManager with its foreground and its hidden
    /// continue button, whose first child holds the button's sound and animation.</summary>
    public static _SceneManager SceneFrame(string nextScene, out GameObject button)
    {
        var foreground = Object("Foreground");
        foreground.AddComponent<CanvasGroup>();
        button = Object("Button");
        var buttonImage = Object("ButtonImage", default, button.transform);
        buttonImage.AddComponent<AudioSource>();
        buttonImage.AddComponent<Animator>();
        button.SetActive(false);
        var frame = Object("SceneManager").AddComponent<_SceneManager>();
        Set(frame, "button", button);
        Set(frame, "foreground", foreground);
        Set(frame, "touched", new AudioClip("touched", 1f));
        Set(frame, "scene", nextScene);
        frame.strings = new string[0];
        return frame;
    }

    /// <summary>Silent clips of these lengths, named name[0], name[1], ...</summary>
    public static AudioClip[] Clips(string name, params float[] lengths)
    {
        var clips = new AudioClip[lengths.Length];
        for (var i = 0; i < clips.Length; i++) clips[i] = new AudioClip(name + "[" + i + "]", lengths[i]);
        return clips;
    }
}
