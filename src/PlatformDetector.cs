/*
 * Decides at startup whether this GameObject stays active on the running platform. On Windows and
 * macOS players and editors it stays active only when onDesktop is set, on Android and iOS only
 * when it is cleared, and otherwise it deactivates itself.
 */
using UnityEngine;

public class PlatformDetector : MonoBehaviour {
    /// <summary>
    /// Set in the Inspector: true marks the object as desktop-only, false as mobile-only.
    /// </summary>
    public bool onDesktop;
    // Start is called before the first frame update
    void Start() {
        switch (Application.platform) {
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                Debug.Log("Windowsで実行中");
                if (onDesktop) {
                    return;
                }
                gameObject.SetActive(false);
                break;
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.OSXEditor:
                Debug.Log("macOSで実行中");
                if (onDesktop) {
                    return;
                }
                gameObject.SetActive(false);
                break;
            case RuntimePlatform.Android:
                Debug.Log("Androidデバイスで実行中");
                if (!onDesktop) {
                    return;
                }
                gameObject.SetActive(false);
                break;
            case RuntimePlatform.IPhonePlayer:
                Debug.Log("iOSデバイスで実行中");
                if (!onDesktop) {
                    return;
                }
                gameObject.SetActive(false);
                break;
            // Any other platform is handled like desktop, so the object survives only when
            // onDesktop is true.
            default:
                if (onDesktop) {
                    return;
                }
                gameObject.SetActive(false);
                break;
        }
    }
}
