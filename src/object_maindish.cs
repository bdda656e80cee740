/*
 * Makes a tappable main dish that steps through its sprites one press at a time. On the last step
 * it disappears and reports to the sequencer. An omelette also starts the sequencer's ending on
 * its third press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TouchScript.Gestures;

public class object_maindish : MonoBehaviour
{
    //------------------------
    public PressGesture pressGesture;
    //------------------------
    private int count;
    public bool isFinish = false;
    public bool isOmelette = false;
    //オーディオ
    private AudioSource _audio;
    public AudioClip[] _clips;
    //スプライト
    private SpriteRenderer _render;
    public Sprite[] _sprite;
    //コライダー
    private CapsuleCollider2D _collider;
    //シークエンサー
    public Sequencer_lanrevo sequencer;
    void Start()
    {
        _audio = GetComponent<AudioSource>();
        _render = GetComponent<SpriteRenderer>();
        _collider = GetComponent<CapsuleCollider2D>();
        // The collider stays off until Appear enables it 10 s later.
        _collider.enabled = false;
        StartCoroutine(Appear());
    }

    IEnumerator Appear()
    {
        yield return new WaitForSeconds(10f);
        _collider.enabled = true;
    }

    #region EventHandler
    private void OnEnable()
    {
        pressGesture.Pressed += OnPressed;
    }
    private void OnDisable()
    {
        pressGesture.Pressed -= OnPressed;
    }
    private void OnPressed(object sender, System.EventArgs e)
    {
        count++;
        _audio.PlayOneShot(_clips[Random.Range(0, _clips.Length)]);
        // With four sprites, presses one and two show sprites 1 and 2, and the third press hides
        // the dish; the last sprite is never shown.
        if(count < _sprite.Length - 1)
        {
            _render.sprite = _sprite[count];
        }
        else
        {
            _render.enabled = false;
            _collider.enabled = false;
            sequencer.countFinish();
        }
        if(count == 3 && isOmelette)
        {
            // This component hosts the coroutine, so deactivating this object would stop the
            // ending.
            StartCoroutine(sequencer.Ending());
        }
    }
    #endregion
}
