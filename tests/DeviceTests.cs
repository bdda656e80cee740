/*
 * Checks the device-facing components in the stub runtime: the bicycle's animation and the
 * ground's Speed under gyro or touch input, a parallax layer following tilt, gyroObject's
 * rotation, PlatformDetector and SpriteGroup. Each test begins with Stage.New(), builds objects
 * through Host.Object, sets the stub's static inputs (Application.platform, Input.gyro,
 * Input.fingers) and then advances game time with PlayerLoop.Run, so every wait is a count of 0.02
 * s frames.
 */
using TouchScript.Gestures;
using UnityEngine;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void BicycleFollowsTheGyroOnPhonesAndPressOnDesktop()
    {
        Stage.New();
        // On Android the gyro is expected to be switched on by the code under test. With gravity
        // straight down and rotationRate.x at -2, five frames later the animation is still near
        // its start and ground Speed reads 1.5.
        Application.platform = RuntimePlatform.Android;
        Input.gyro.gravity = new Vector3(0, -1, 0);
        Input.gyro.rotationRate = new Vector3(-2, 0, 0);
        var (bicycle, ground) = Bicycle();
        PlayerLoop.Run(0.1f);
        Assert.True(Input.gyro.enabled);
        Assert.InRange(bicycle.GetCurrentAnimatorStateInfo(0).normalizedTime, 0f, 0.021f);
        Assert.Equal(1.5f, ground.GetFloat("Speed"));
        // Making gravity.y positive carries the animation to its end within a single 0.02 s frame.
        Input.gyro.gravity = new Vector3(0, 0.5f, 0);
        PlayerLoop.Run(0.02f);
        Assert.InRange(bicycle.GetCurrentAnimatorStateInfo(0).normalizedTime, 0.99f, 1.011f);

        Stage.New();
        Application.platform = RuntimePlatform.WindowsPlayer;
        (bicycle, ground) = Bicycle();
        PlayerLoop.Run(0.1f);
        Assert.InRange(bicycle.GetCurrentAnimatorStateInfo(0).normalizedTime, 0f, 0.021f);
        Assert.Equal(1f, ground.GetFloat("Speed"));
        // A finger at the origin falls inside the bicycle's 1 x 1 box, which the stub tests as
        // ±0.5 around the object's position.
        Input.fingers[0] = new Vector2(0, 0);
        // Speed has to reach 2.25 while the press lasts; the assertion after RunUntil fails the
        // test if it never got there.
        Host.RunUntil(() => ground.GetFloat("Speed") == 2.25f, 0.4f);
        Assert.Equal(2.25f, ground.GetFloat("Speed"));
        // A further 0.4 s of holding brings Speed back to 1 with the animation at its end, so 2.25
        // is only a passing value.
        PlayerLoop.Run(0.4f);
        Assert.Equal(1f, ground.GetFloat("Speed"));
        Assert.InRange(bicycle.GetCurrentAnimatorStateInfo(0).normalizedTime, 0.99f, 1.011f);
        // Lifting the finger returns the animation to its start within 0.4 s.
        Input.fingers.Clear();
        PlayerLoop.Run(0.4f);
        Assert.InRange(bicycle.GetCurrentAnimatorStateInfo(0).normalizedTime, 0f, 0.021f);
    }

    /// <summary>A bicycle as the scene has it: the gestures start off and isCycle on.</summary>
    static (Animator, Animator) Bicycle()
    {
        var ground = Host.Object("Ground").AddComponent<Animator>();
        var bicycle = Host.Object("Bicycle");
        bicycle.AddComponent<BoxCollider2D>();
        var gyro = bicycle.AddComponent<object_gyro>();
        gyro.ground = ground.gameObject;
        gyro.isCycle = true;
        gyro.pressGesture = bicycle.AddComponent<PressGesture>();
        gyro.releaseGesture = bicycle.AddComponent<ReleaseGesture>();
        gyro.pressGesture.enabled = gyro.releaseGesture.enabled = false;
        return (bicycle.AddComponent<Animator>(), ground);
    }

    [Fact]
    public void ParallaxShiftsWithTiltFromTheStartReading()
    {
        Stage.New();
        Host.Object("Main Camera", new Vector3(0.5f, 0, -10)).AddComponent<Camera>();
        var layer = Host.Object("Layer", new Vector3(2.7f, 1.2f, 5));
        // The layer starts 2.2 right of the camera in x and 1.2 up, with layerDistance 2. The
        // first reading, gravity.y -0.8, is the start that later tilts are measured from.
        layer.AddComponent<ParallaxEffect>().layerDistance = 2;
        Input.gyro.gravity = new Vector3(0, -0.8f, 0);
        PlayerLoop.Run(0.02f);
        Assert.Equal(3, layer.GetComponent<ParallaxEffect>().centerX);
        Assert.Equal(1f, layer.transform.position.y, 4);

        // From that start, gravity (0.1, -0.6) puts the layer at (2.8, 0.5), (0, -0.9) at (3, 2),
        // and (0.5, 0.2) leaves x at 3 and z at 5.
        Input.gyro.gravity = new Vector3(0.1f, -0.6f, 0);
        PlayerLoop.Run(0.02f);
        Assert.Equal(2.8f, layer.transform.position.x, 4);
        Assert.Equal(0.5f, layer.transform.position.y, 4);
        Input.gyro.gravity = new Vector3(0, -0.9f, 0);
        PlayerLoop.Run(0.02f);
        Assert.Equal(3f, layer.transform.position.x, 4);
        Assert.Equal(2f, layer.transform.position.y, 4);
        Input.gyro.gravity = new Vector3(0.5f, 0.2f, 0);
        PlayerLoop.Run(0.02f);
        Assert.Equal(3f, layer.transform.position.x, 4);
        Assert.Equal(5f, layer.transform.position.z);
    }

    [Fact]
    public void GyroObjectTakesTheConvertedAttitude()
    {
        Stage.New();
        var turned = Host.Object("Turned").AddComponent<gyroObject>();
        Input.gyro.attitude = new Quaternion { x = 0.1f, y = 0.2f, z = 0.3f, w = 0.9f };
        PlayerLoop.Run(0.02f);
        var rotation = turned.transform.localRotation;
        // Attitude (0.1, 0.2, 0.3, 0.9) must come out as (-0.1, -0.3, -0.2, 0.9): x negated, y and
        // z swapped and negated, w kept.
        Assert.Equal((-0.1f, -0.3f, -0.2f, 0.9f), (rotation.x, rotation.y, rotation.z, rotation.w));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, false, true)]
    [InlineData(RuntimePlatform.WindowsPlayer, true, false)]
    [InlineData(RuntimePlatform.LinuxPlayer, true, false)]
    public void PlatformDetectorSwitchesOffObjectsOfTheOtherPlatform(RuntimePlatform platform, bool desktopOn, bool phoneOn)
    {
        Stage.New();
        // Android keeps only the object left at the default onDesktop and switches off the one
        // marked onDesktop; Windows and Linux players do the opposite.
        Application.platform = platform;
        var desktop = Host.Object("Desktop");
        desktop.AddComponent<PlatformDetector>().onDesktop = true;
        var phone = Host.Object("Phone");
        phone.AddComponent<PlatformDetector>();
        PlayerLoop.Run(0.02f);
        Assert.Equal((desktopOn, phoneOn), (desktop.activeSelf, phone.activeSelf));
    }

    [Fact]
    public void SpriteGroupSetsTheAlphaOfDirectChildrenOnly()
    {
        Stage.New();
        var group = Host.Object("Group");
        group.AddComponent<SpriteGroup>()._alpha = 0.3f;
        var child = Host.Object("Child", default, group.transform).AddComponent<SpriteRenderer>();
        child.color = new Color(0.5f, 0.5f, 0.5f);
        var grandchild = Host.Object("Grandchild", default, child.transform).AddComponent<SpriteRenderer>();
        // The child keeps r 0.5 and takes the group's alpha 0.3, while the grandchild one level
        // further down keeps alpha 1.
        PlayerLoop.Run(0.02f);
        Assert.Equal((0.5f, 0.3f), (child.color.r, child.color.a));
        Assert.Equal(1f, grandchild.color.a);
    }
}
