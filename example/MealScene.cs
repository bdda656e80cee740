// The meal scene, built in code as its scene file would build it. Blank placeholders stand for
// art and sound: silent clips, empty sprites and video.
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.Video;

public class MealScene
{
    public Sequencer_lanrevo sequencer;
    public _SceneManager frame;
    public GameObject mainDish, sideDish, video, button;

    public static MealScene Build()
    {
        var scene = new MealScene();

        scene.frame = Host.SceneFrame("07", out scene.button);

        scene.video = Host.Object("Video");
        scene.video.AddComponent<SpriteRenderer>();
        var player = scene.video.AddComponent<VideoPlayer>();

        var sequencerObject = Host.Object("Sequencer");
        sequencerObject.AddComponent<AudioSource>();
        scene.sequencer = sequencerObject.AddComponent<Sequencer_lanrevo>();

        scene.mainDish = Host.Object("Omelette", new Vector3(2, 0, 0));
        scene.mainDish.AddComponent<CapsuleCollider2D>();
        scene.mainDish.AddComponent<SpriteRenderer>();
        scene.mainDish.AddComponent<AudioSource>();
        var main = scene.mainDish.AddComponent<object_maindish>();
        main.pressGesture = scene.mainDish.AddComponent<PressGesture>();
        main.isOmelette = true;
        main._clips = Host.Clips("bite", 0.5f, 0.5f);
        main._sprite = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        main.sequencer = scene.sequencer;
        scene.mainDish.SetActive(false);

        scene.sideDish = Host.Object("SideDish", new Vector3(-2, 0, 0));
        scene.sideDish.AddComponent<CircleCollider2D>();
        scene.sideDish.AddComponent<SpriteRenderer>();
        scene.sideDish.AddComponent<AudioSource>();
        var side = scene.sideDish.AddComponent<object_sidedish>();
        side.pressGesture = scene.sideDish.AddComponent<PressGesture>();
        side._clips = Host.Clips("crunch", 0.5f);
        side.sequencer = scene.sequencer;
        scene.sideDish.SetActive(false);

        scene.sequencer.audio = Host.Clips("narration", 3f, 50f, 6f);
        scene.sequencer.video = new[] { new VideoClip() };
        scene.sequencer._video = player;
        scene.sequencer.dish = scene.mainDish;
        scene.sequencer.plate = scene.sideDish;
        scene.sequencer._scene = scene.frame;
        return scene;
    }
}
