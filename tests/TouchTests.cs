/*
 * Covers a pressable plastic object that plays one of its clips per press, bit-mask conversion in
 * BinaryUtils, and the cached PointerEventArgs instance that is handed out again.
 */
using System.Collections.Generic;
using TouchScript;
using TouchScript.Gestures;
using TouchScript.Pointers;
using TouchScript.Utils;
using UnityEngine;
using Xunit;

public class TouchTests
{
    [Fact]
    public void PlasticPlaysOneOfItsClipsOnEachPress()
    {
        Stage.New();
        var plastic = Host.Object("Plastic", new Vector3(1, 1, 0));
        plastic.AddComponent<BoxCollider2D>();
        var audio = plastic.AddComponent<AudioSource>();
        var script = plastic.AddComponent<object_plastic>();
        script._clips = Host.Clips("plastic", 1f, 1f, 1f);
        script.pressGesture = plastic.AddComponent<PressGesture>();
        PlayerLoop.Run(0.02f);
        Host.Tap(plastic.transform.position);
        Host.Tap(plastic.transform.position);
        // A tap at (3,3) lands outside the default unit box collider centred at (1,1), so only the
        // first two taps count.
        Host.Tap(new Vector3(3, 3, 0));
        Assert.Equal(2, audio.playedOneShots.Count);
        // Each played clip must come from the three given clips; which one is not fixed.
        Assert.All(audio.playedOneShots, clip => Assert.Contains(clip, script._clips));
    }

    [Fact]
    public void BinaryUtilsMasksRoundTrip()
    {
        var mask = BinaryUtils.ToBinaryMask(new[] { true, false, true });
        // Entry i sets bit i: bits 0 and 2 give 1 + 4 = 5.
        Assert.Equal(5u, mask);
        // The width argument pads the result with leading zeros to four digits.
        Assert.Equal("0101", BinaryUtils.ToBinaryString(mask, 4));
        var all = new List<bool>();
        for (var i = 0; i < 40; i++) all.Add(true);
        // Forty true flags still give only 32 ones, since the mask holds 32 bits.
        Assert.Equal(new string('1', 32), BinaryUtils.ToBinaryString(BinaryUtils.ToBinaryMask(all)));
    }

    [Fact]
    public void PointerEventArgsReusesOneObject()
    {
        var first = new List<Pointer>();
        var second = new List<Pointer>();
        var args = PointerEventArgs.GetCachedEventArgs(first);
        // Both calls return the same object; the second call only replaces its pointer list.
        Assert.Same(args, PointerEventArgs.GetCachedEventArgs(second));
        Assert.Same(second, args.Pointers);
    }
}
