/*
 * Drives the story sequencers of several scenes through their timelines. Each test wires a
 * sequencer to objects built by hand, or by MealScene.Build, and advances game time with
 * PlayerLoop.Run or Host.RunUntil. Touches come from Input.fingers, Host.Tap or Drag. The tests
 * check narration clips, animator parameters and flags, and pin the moment the scene frame's
 * button appears between two runs 0.2 s apart.
 */
using TouchScript.Gestures;
using TouchScript.Gestures.TransformGestures;
using UnityEngine;
using Xunit;

public class SequencerTests
{
    [Fact]
    public void ShoesGrowWhileWateredAndTwoCountsBringTheEnding()
    {
        Stage.New();
        var frame = Host.SceneFrame("03", out var button);
        var sequencerObject = Host.Object("Sequencer");
        var narration = sequencerObject.AddComponent<AudioSource>();
        var sequencer = sequencerObject.AddComponent<Sequencer_datsuo>();
        // Host.Clips gets 5, 5 and 4 for the narration and 1 and 2 for the sound effects, which
        // the test expects to play on the shoes' own AudioSource.
        sequencer.audio = Host.Clips("narration", 5f, 5f, 4f);
        sequencer.se = Host.Clips("se", 1f, 2f);
        sequencer._scene = frame;
        sequencer.shoes_new = Host.Object("NewShoes");
        sequencer.shoes_new.SetActive(false);
        var shoes = sequencer.shoes = Host.Object("Shoes");
        var shoesAudio = shoes.AddComponent<AudioSource>();
        var shoesAnimator = shoes.AddComponent<Animator>();
        shoes.AddComponent<BoxCollider2D>();
        var shoesScript = shoes.AddComponent<object_shoes>();
        // The trigger puddle tagged D_watering sits at (100, 100), far from the shoes and the pot,
        // so nothing overlaps it when the run begins.
        var puddle = Host.Object("Puddle", new Vector3(100, 100, 0));
        puddle.tag = "D_watering";
        puddle.AddComponent<BoxCollider2D>().isTrigger = true;
        var background = Host.Object("Background");
        background.AddComponent<Animator>();
        var potObject = Host.Object("Pot", new Vector3(7, -2.5f, 0));
        potObject.AddComponent<Animator>();
        potObject.AddComponent<AudioSource>();
        potObject.AddComponent<BoxCollider2D>();
        var pot = potObject.AddComponent<object_pot>();
        pot.sequencer = sequencer;
        pot.pressGesture = potObject.AddComponent<PressGesture>();
        pot.releaseGesture = potObject.AddComponent<ReleaseGesture>();
        pot.longPressGesture = potObject.AddComponent<LongPressGesture>();
        pot.puddle = puddle;
        pot.bg = background;
        pot.val = 2;
        shoesScript.sequencer = sequencer;
        shoesScript.pot = pot;

        PlayerLoop.Run(0.1f);
        Assert.Equal(sequencer.audio[0], narration.clip);
        // The finger lands on the pot, whose 1 x 1 box spans x 6.5 to 7.5 and y -3 to -2.
        // Narration moves to the second clip within 0.1 s, but watering begins only in the next
        // 0.1 s.
        Input.fingers[0] = new Vector2(7, -2.5f);
        PlayerLoop.Run(0.1f);
        Assert.Equal(sequencer.audio[1], narration.clip);
        Assert.False(pot.isWater);
        PlayerLoop.Run(0.1f);
        Assert.True(pot.isWater);
        PlayerLoop.Run(0.5f);
        // After 0.5 s of watering and one 0.1 step of the pot, countup is above 0.4.
        potObject.transform.position += new Vector3(0.1f, 0, 0);
        PlayerLoop.Run(0.02f);
        var watered = shoesAnimator.GetFloat("countup");
        Assert.True(watered > 0.4f);
        // After 25 more steps the pot is 2.6 right of where it began. Watering has stopped and
        // countup still equals the value read before the loop.
        for (var i = 0; i < 25; i++)
        {
            potObject.transform.position += new Vector3(0.1f, 0, 0);
            PlayerLoop.Run(0.02f);
        }
        Assert.False(pot.isWater);
        Assert.Equal(watered, shoesAnimator.GetFloat("countup"));
        Input.fingers.Clear();
        PlayerLoop.Run(0.04f);
        Assert.False(pot.isPress);

        // Playing "shoes_ 4" is expected to start each sound effect on the shoes in turn. Each
        // round ends by returning the shoes to "shoes_ 5".
        foreach (var se in sequencer.se)
        {
            shoesAnimator.Play("shoes_ 4");
            Host.RunUntil(() => shoesAudio.clip == se, 2f);
            Assert.True(shoesAudio.isPlaying);
            shoesAnimator.Play("shoes_ 5");
        }
        // A third round still plays audio for 1.1 s. The third narration clip then follows within
        // 6 s with the new shoes shown, and the button appears 3.9 to 4.1 s after that.
        shoesAnimator.Play("shoes_ 4");
        PlayerLoop.Run(1.1f);
        Assert.True(shoesAudio.isPlaying);
        shoesAnimator.Play("shoes_ 5");
        Host.RunUntil(() => narration.clip == sequencer.audio[2], 6f);
        Assert.True(sequencer.shoes_new.activeSelf);
        PlayerLoop.Run(3.9f);
        Assert.False(button.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(button.activeSelf);
    }

    [Fact]
    public void MealCountsEachFinishedDishOnceAndOnlyOnceItIsPressable()
    {
        Stage.New();
        var scene = MealScene.Build();
        var narration = scene.sequencer.GetComponent<AudioSource>();
        Host.RunUntil(() => scene.mainDish.activeSelf, 60f);
        // This early, a tap on the side dish neither counts nor plays a one-shot. The video stays
        // hidden at alpha 0 for the next 5.1 s.
        Host.Tap(scene.sideDish.transform.position);
        Assert.Equal(0, scene.sequencer.count);
        Assert.Empty(scene.sideDish.GetComponent<AudioSource>().playedOneShots);
        PlayerLoop.Run(5.1f);
        Assert.False(scene.video.activeSelf);
        Assert.Equal(0f, scene.video.GetComponent<SpriteRenderer>().color.a);

        PlayerLoop.Run(5f);
        // Ten seconds after the first tap, two more taps on the side dish add only one to count.
        Host.Tap(scene.sideDish.transform.position);
        Host.Tap(scene.sideDish.transform.position);
        Assert.Equal(1, scene.sequencer.count);
        // On the main dish the second tap moves narration to clip 1 and the third to clip 2
        // without counting. The fifth brings count to 2 and hides its sprite.
        Host.Tap(scene.mainDish.transform.position);
        Host.Tap(scene.mainDish.transform.position);
        Assert.Equal(scene.sequencer.audio[1], narration.clip);
        Host.Tap(scene.mainDish.transform.position);
        Assert.Equal(scene.sequencer.audio[2], narration.clip);
        Assert.Equal(1, scene.sequencer.count);
        Host.Tap(scene.mainDish.transform.position);
        Host.Tap(scene.mainDish.transform.position);
        Assert.Equal(2, scene.sequencer.count);
        Assert.False(scene.mainDish.GetComponent<SpriteRenderer>().enabled);

        // The button shows between 6.8 and 7.0 s after the last tap.
        PlayerLoop.Run(6.8f);
        Assert.False(scene.button.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(scene.button.activeSelf);
    }

    [Fact]
    public void FullMoonBoysDanceWhenHeldAndDustOffWhenNot()
    {
        Stage.New();
        var frame = Host.SceneFrame("05", out var button);
        var sequencerObject = Host.Object("Sequencer");
        var narration = sequencerObject.AddComponent<AudioSource>();
        var sequencer = sequencerObject.AddComponent<Sequencer_nordevia>();
        sequencer.audio = Host.Clips("narration", 40f, 10f);
        sequencer._scene = frame;
        var boys = sequencer.boys = Host.Object("Boys");
        var boysAnimator = boys.AddComponent<Animator>();
        boys.AddComponent<AudioSource>();
        boys.AddComponent<BoxCollider2D>();
        var boysScript = boys.AddComponent<object_boys>();
        boysScript.pressGesture = boys.AddComponent<PressGesture>();
        boysScript.releaseGesture = boys.AddComponent<ReleaseGesture>();
        boysScript._clips = Host.Clips("boys", 1f, 1f);
        boysScript.sequencer = sequencer;
        boys.SetActive(false);
        var cars = sequencer.cars = Host.Object("Cars");
        var carsAnimator = cars.AddComponent<Animator>();
        cars.AddComponent<AudioSource>().clip = new AudioClip("car", 2f);
        cars.SetActive(false);
        // start is read before any frame runs, so the 38.9 s check below counts from the scene's
        // first frame.
        var start = PlayerLoop.time;

        PlayerLoop.Run(12.1f);
        Assert.True(boys.activeSelf);
        // The boys have appeared by 12.1 s. A finger at the origin, inside their box, sets isMoon
        // and mooning within two frames.
        Input.fingers[0] = new Vector2(0, 0);
        PlayerLoop.Run(0.04f);
        Assert.True(sequencer.isMoon);
        Assert.True(boysAnimator.GetBool("mooning"));
        // Thirteen seconds later the cars are active and car_01 is set within 5 s. After 4.02 s
        // more the boys are dancing without dust_off.
        PlayerLoop.Run(13f);
        Assert.True(cars.activeSelf);
        Host.RunUntil(() => carsAnimator.GetBool("car_01"), 5f);
        PlayerLoop.Run(4.02f);
        Assert.True(boysAnimator.GetBool("dancing"));
        Assert.False(boysAnimator.GetBool("dust_off"));
        Input.fingers.Clear();
        PlayerLoop.Run(0.04f);
        Assert.False(sequencer.isMoon);
        Assert.False(boysAnimator.GetBool("mooning"));

        // The button shows between 38.9 and 39.1 s after start. A second later the second
        // narration clip plays, and dust_off is expected within 30 s once nobody holds the boys.
        Host.RunUntil(() => PlayerLoop.time >= start + 38.9, 20f);
        Assert.False(button.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(button.activeSelf);
        PlayerLoop.Run(1f);
        Assert.Equal(sequencer.audio[1], narration.clip);
        Host.RunUntil(() => boysAnimator.GetBool("dust_off"), 30f);
        Assert.True(boysAnimator.GetBool("dust_off"));
    }

    [Fact]
    public void SpritesFadeInFromNinetySecondsAndTheButtonShowsAt117()
    {
        Stage.New();
        var frame = Host.SceneFrame("06", out var button);
        var sequencer = Host.Object("Sequencer").AddComponent<Sequencer_talralin>();
        sequencer._scene = frame;
        sequencer.sprite = new[] { Host.Object("A").AddComponent<SpriteRenderer>(), Host.Object("B").AddComponent<SpriteRenderer>() };
        // Times add up from the first frame: at 97.02 s the sprites are part way faded in, and at
        // 105.02 s they are opaque. The button appears between 116.92 and 117.12 s.
        PlayerLoop.Run(0.02f);
        Assert.All(sequencer.sprite, s => Assert.Equal(0f, s.color.a));
        PlayerLoop.Run(97f);
        Assert.All(sequencer.sprite, s => Assert.InRange(s.color.a, 0.1f, 0.9f));
        PlayerLoop.Run(8f);
        Assert.All(sequencer.sprite, s => Assert.Equal(1f, s.color.a));
        PlayerLoop.Run(11.9f);
        Assert.False(button.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(button.activeSelf);
    }

    [Fact]
    public void TomatoPiecesMoveTheStoryOnOnlyWhenSpunFast()
    {
        Stage.New();
        var frame = Host.SceneFrame("08", out var button);
        var sequencerObject = Host.Object("Sequencer");
        var narration = sequencerObject.AddComponent<AudioSource>();
        var sequencer = sequencerObject.AddComponent<Sequencer_toma>();
        sequencer._clip = Host.Clips("narration", 5f, 5f, 5f, 4f, 6f);
        sequencer._scene = frame;
        sequencer._object = new GameObject[0];
        sequencer.spin_object = new GameObject[2];
        for (var i = 0; i < 2; i++)
        {
            // The pieces start at x -10 and -12, y 2, with gesture and collider disabled; the
            // child under each carries the Animator and TouchDragSpeed.
            var piece = sequencer.spin_object[i] = Host.Object("Piece" + i, new Vector3(-10 - 2 * i, 2, 0));
            piece.AddComponent<TransformGesture>().enabled = false;
            piece.AddComponent<BoxCollider2D>().enabled = false;
            var spinner = Host.Object("Tomato" + i, default, piece.transform);
            spinner.AddComponent<Animator>();
            spinner.AddComponent<TouchDragSpeed>();
        }
        var first = sequencer.spin_object[0].transform.GetChild(0).GetComponent<TouchDragSpeed>();
        var second = sequencer.spin_object[1].transform.GetChild(0).GetComponent<TouchDragSpeed>();

        // By 45.1 s the first piece's TransformGesture is on, and by 48.1 s the piece stands at x
        // 3.
        PlayerLoop.Run(45.1f);
        Assert.True(sequencer.spin_object[0].GetComponent<TransformGesture>().enabled);
        PlayerLoop.Run(3f);
        Assert.Equal(3f, sequencer.spin_object[0].transform.position.x);
        // A slow drag, 0.05 per frame and 0.5 in all, sets onTransform but not isSpin. At 0.5 per
        // frame, 5 in all, the piece spins and the first narration clip starts.
        Drag(new Vector3(3, 2, 0), 0.05f);
        Assert.True(first.onTransform);
        Assert.False(first.isSpin);
        // Starting from the piece's current position keeps the finger on it even if the earlier
        // drag moved the piece.
        Drag(sequencer.spin_object[0].transform.position, 0.5f);
        Assert.True(first.isSpin);
        Assert.Equal(sequencer._clip[0], narration.clip);
        var played = narration.time;
        Drag(sequencer.spin_object[0].transform.position, 0.5f);
        Assert.True(narration.time > played);

        // Five seconds on, the first piece is back at x -10 with speed 0 and no transform under
        // way, and the second piece stands at x 3.
        PlayerLoop.Run(5f);
        Assert.False(first.onTransform);
        Assert.Equal(-10f, sequencer.spin_object[0].transform.position.x);
        Assert.Equal(3f, sequencer.spin_object[1].transform.position.x);
        Assert.Equal(0f, first._animator.GetFloat("speed"));
        // Spinning the second piece moves the narration to clip 3. Within 4 s the last clip plays
        // and the button shows.
        Drag(new Vector3(3, 2, 0), 0.5f);
        Assert.True(second.isSpin);
        Assert.Equal(sequencer._clip[3], narration.clip);
        PlayerLoop.Run(4f);
        Assert.True(button.activeSelf);
        Assert.Equal(sequencer._clip[4], narration.clip);
    }

    /// <summary>A finger goes down on the point, moves right by step each frame for 10 frames,
    /// and lifts.</summary>
    static void Drag(Vector3 from, float step)
    {
        // i runs from 0 to 10, so the finger covers 10 × step over 11 frames. From x 3 with step
        // 0.5 it ends at x 8, and one final frame runs with no finger down.
        for (var i = 0; i <= 10; i++)
        {
            Input.fingers[0] = new Vector2(from.x + i * step, from.y);
            PlayerLoop.Run(0.02f);
        }
        Input.fingers.Clear();
        PlayerLoop.Run(0.02f);
    }
}
