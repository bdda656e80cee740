using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Stage
{
    /// <summary>An empty scene named "test" on this machine, with no finger, key or reading left
    /// from another test.</summary>
    public static void New()
    {
        SceneManager.LoadSceneAsync("test");
        Input.fingers.Clear();
        Input.keys.Clear();
        Input.gyro.gravity = Input.gyro.rotationRate = default;
        Application.platform = RuntimePlatform.LinuxPlayer;
        PlayerLoop.Run(0.04f);
    }

    public static string Active => SceneManager.GetActiveScene().name;
}
