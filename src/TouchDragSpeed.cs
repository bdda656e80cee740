using UnityEngine;
using TouchScript.Gestures.TransformGestures;

/// <summary>
/// Sits on the first child of a piece. While the user drags the piece (its TransformGesture), the
/// drag speed goes to the Animator's "speed", and isSpin is set once it reaches threshold.
/// </summary>
public class TouchDragSpeed : MonoBehaviour
{
    public bool isSpin = false;
    public bool onTransform = false;
    // アニメーション
    public Animator _animator;
    // World units per second.
    public float threshold = 10f;
    //----------------------
    private TransformGesture transformGesture;
    private Vector3 _prevPosition;

    void Start()
    {
        _animator = GetComponent<Animator>();
        _prevPosition = transform.parent.position;
    }

    void Update()
    {
        // Speed in world units per second, taken from the piece's move since the last frame.
        Vector3 _position = transform.parent.position;
        float speed = Vector3.Distance(_position, _prevPosition) / Time.deltaTime;
        _prevPosition = _position;
        // Sequencer_toma clears onTransform when it sends the piece home, so a tween is not a drag.
        if (!onTransform) return;
        _animator.SetFloat("speed", speed);
        if (speed >= threshold) isSpin = true;
    }

    #region EventHandler
    private void OnEnable()
    {
        transformGesture = transform.parent.GetComponent<TransformGesture>();
        transformGesture.Transformed += OnTransformed;
    }

    private void OnDisable()
    {
        transformGesture.Transformed -= OnTransformed;
    }

    private void OnTransformed(object sender, System.EventArgs e)
    {
        onTransform = true;
    }
    #endregion
}
