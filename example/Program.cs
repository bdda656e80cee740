// The start: plays the meal scene through on the stand-ins of stubs/, touching the dishes and
// the continue button as a reader would, and prints what the scene's own objects hold.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    static MealScene scene;

    public static void Main()
    {
        scene = MealScene.Build();
        var audio = scene.sequencer.GetComponent<AudioSource>();

        PlayerLoop.Run(0.02f);
        Print("scene started");
        Host.RunUntil(() => audio.clip == scene.sequencer.audio[1], 10f);
        Print("intro over, video playing: " + scene.sequencer._video.isPlaying);
        Host.RunUntil(() => scene.mainDish.activeSelf, 60f);
        Print("dishes served");
        Host.Tap(scene.sideDish.transform.position);
        Print("side dish touched before its collider is on");
        Host.RunUntil(() => !scene.video.activeSelf, 10f);
        Print("video faded out, alpha " + scene.video.GetComponent<SpriteRenderer>().color.a);
        Host.RunUntil(() => scene.sideDish.GetComponent<CircleCollider2D>().enabled, 10f);
        Print("dishes pressable");
        Host.Tap(scene.sideDish.transform.position);
        Print("side dish touched");
        for (var press = 1; press <= 4; press++)
        {
            Host.Tap(scene.mainDish.transform.position);
            Print("omelette touched, press " + press);
        }
        Host.RunUntil(() => scene.button.activeSelf, 20f);
        Print("continue button shown");
        scene.frame.TouchedButton();
        Host.RunUntil(() => SceneManager.GetActiveScene().name != null, 10f);
        Print("next scene loaded");
    }

    static void Print(string step)
    {
        var audio = scene.sequencer.GetComponent<AudioSource>();
        Console.WriteLine($"{PlayerLoop.time,6:0.00} s  {step,-48} clip {(audio.isPlaying ? audio.clip.name : "-"),-12} dishes finished {scene.sequencer.count}  button {(scene.button.activeSelf ? "shown" : "hidden")}  scene {SceneManager.GetActiveScene().name ?? "-"}");
    }
}
