/*
 * A one-tap side dish. Its collider switches on 10 s after Start. The first press plays a random
 * clip, hides the dish, disables the collider and reports one finished dish to the sequencer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TouchScript.Gestures;

public class object_sidedish : MonoBehaviour
{
    //------------------------
    public PressGesture pressGesture;
    //------------------------
    //オーディオ
    private AudioSource _audio;
    public AudioClip[] _clips;
    //スプライト
    private SpriteRenderer _sprite;
    //コライダー
    private CircleCollider2D _collider;
    //シークエンサー
    public Sequencer_lanrevo sequencer;

    void Start()
    {
        _audio = GetComponent<AudioSource>();
        _sprite = GetComponent<SpriteRenderer>();
        _collider = GetComponent<CircleCollider2D>();
        _collider.enabled = false;
        StartCoroutine(Appear());
    }

    IEnumerator Appear()
    {
        // The same 10 s delay as the main dish.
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
        _audio.PlayOneShot(_clips[Random.Range(0, _clips.Length)]);
        _sprite.enabled = false;
        // The dish is hidden and its collider turned off, so it reports to countFinish only once.
        _collider.enabled = false;
        sequencer.countFinish();
    }
    #endregion
}
