/*
 * Scrubs this object's animation by tilt, and sets the ground animation speed and a cycle's
 * sideways drift from rotation speed. On phones and other non-desktop platforms, UpdateGyroData
 * copies gyro values into yaw and pitch each frame. On Windows and macOS, press and release
 * gestures instead drive yaw toward -1 or 0.1 and tween pitch in short bursts. Update turns yaw
 * into a normalized animation time and pitch into speeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using TouchScript.Gestures;

public class object_gyro : MonoBehaviour
{
    // アニメーション
    private Animator _animator;
    private Animator _animator_ground;
    private float _time;
    private float _speed = 0;
    //------------------
    //回転値格納用の変数
    private float pitch;
    private float yaw;
    private float roll;
    //------------------
    public GameObject ground;
    public GameObject cycle;
    public float rotateX;
    public float rotateY;
    public PressGesture pressGesture;
    public ReleaseGesture releaseGesture;
    public bool isPressed = false;
    public bool isCycle = false;
    public bool onDesktop = false;

    #region Start,Update
    void Start()
    {
        if (ground != null)
        {
            _animator = GetComponent<Animator>();
            _animator_ground = ground.GetComponent<Animator>();
        }

        Input.gyro.enabled = true;
        // Platforms not listed here leave onDesktop false and use the gyro path.
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer: // Windows環境
            case RuntimePlatform.WindowsEditor: // Windows環境
                Debug.Log("Windowsで実行中");
                onDesktop = true;
                break;
            case RuntimePlatform.OSXEditor: // Mac上のUnity Editor
            case RuntimePlatform.OSXPlayer: // Macアプリケーション
                Debug.Log("macOSで実行中");
                onDesktop = true;
                break;
            case RuntimePlatform.Android: // Androidデバイス
                Debug.Log("Androidデバイスで実行中");
                break;
            case RuntimePlatform.IPhonePlayer: // iOSデバイス
                Debug.Log("iOSデバイスで実行中");
                break;
        }
        if (!onDesktop) return;
        pressGesture.enabled = true;
        releaseGesture.enabled = true;
        // On desktop isCycle is always cleared, so Update uses the reversed mapping there.
        if (!isCycle) return;
        isCycle = false;

    }

    void Update()
    {
        if (!onDesktop)
        {
            UpdateGyroData();
        }
        else
        {
            // At 4 per second, yaw crosses its full -1 to 0.1 span in about 0.28 s. These checks
            // stop it just past each end, and the clamp below trims the overshoot.
            if (isPressed && yaw > -1)
            {
                yaw -= 4 * Time.deltaTime;
            }
            else if (!isPressed && yaw < 0.1f)
            {
                yaw += 4 * Time.deltaTime;
            }
        }

        float value = Mathf.Clamp(yaw, -1, 0.1f);
        // Maps yaw onto a normalized time, 0 to 0.99 when isCycle and 0.99 to 0 otherwise. Play
        // then jumps state 0 to that time, so the pose follows tilt instead of playing on its own.
        if (isCycle) _time = ExtensionMethods.Map(value, -1, 0.1f, 0, 0.99f);
        else _time = ExtensionMethods.Map(value, -1, 0.1f, 0.99f, 0);
        _animator.Play(0, -1, _time);

        // Rest speed is 1; a press burst that tweens pitch to 5 gives 2.25.
        _speed = 1 + pitch * 0.25f;
        _animator_ground.SetFloat("Speed", _speed);

        if (cycle != null && cycle.transform.parent.gameObject.activeSelf)
        {
            // These are two separate pushes: rightward by pitch/3 per second below x 12.5, and
            // leftward by 0.5 per second above 0. The cycle only gains ground while pitch is above
            // 1.5; at pitch 5 it moves about 1.17 per second.
            if (cycle.transform.position.x < 12.5f)
            {
                cycle.transform.position += new Vector3(pitch / 3, 0, 0) * Time.deltaTime;
            }
            if (cycle.transform.position.x > 0f)
            {
                cycle.transform.position -= new Vector3(0.5f, 0, 0) * Time.deltaTime;
            }
        }
        Debug.Log(yaw);
    }

    private void UpdateGyroData()
    {
        // ジャイロの値を取得（変数に格納）
        pitch = Mathf.Abs(Input.gyro.rotationRate.x);
        yaw = Input.gyro.gravity.y;
        roll = Input.gyro.gravity.z;
    }
    #endregion

    #region EventHandler
    private void OnEnable()
    {
        pressGesture.Pressed += OnPressed;
        releaseGesture.Released += OnReleased;
    }
    private void OnDisable()
    {
        pressGesture.Pressed -= OnPressed;
        releaseGesture.Released -= OnReleased;
    }

    private void OnPressed(object sender, System.EventArgs e)
    {
        Debug.Log("pressed");
        isPressed = true;
        
        StartCoroutine(Speed());
    }
    private void OnReleased(object sender, System.EventArgs e)
    {
        Debug.Log("released");
        isPressed = false;
    }

    public IEnumerator Speed()
    {
        float duration = 0.35f;
        float targetSpeed = 5;
        DOTween.To(() => pitch, (value) => pitch = value, targetSpeed, duration).SetEase(Ease.InOutSine);
        yield return new WaitForSeconds(duration);
        DOTween.To(() => pitch, (value) => pitch = value, 0, duration).SetEase(Ease.InOutSine);
    }
    #endregion
}
