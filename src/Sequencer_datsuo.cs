/*
 * Runs a scene's audio sequence: audio[0] at start, audio[1] when Playing is called, and a shoe
 * sound effect on each of the first two Count calls. Once both have been counted and all audio has
 * stopped, Ending plays audio[2], shows shoes_new and enables the scene's button after that clip's
 * length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using DG.Tweening;

public class Sequencer_datsuo : MonoBehaviour
{
    private AudioSource _audio;
    private AudioSource shoes_audio;
    public AudioClip[] audio;
    public AudioClip[] se;
    public GameObject shoes;
    public GameObject shoes_new;
    private int counter = 0;
    private bool isEnding = false;
    public _SceneManager _scene;
    void Start()
    {
        _audio = GetComponent<AudioSource>();
        _audio.clip = audio[0];
        _audio.Play();
        shoes_audio = shoes.GetComponent<AudioSource>();
    }

    void Update()
    {
        if (isEnding) return;
        if (_audio.isPlaying || shoes_audio.isPlaying) return;
        // time == 0 also needs the main source back at its start rather than paused. isEnding
        // keeps the coroutine from starting twice.
        if(counter >= 2 && _audio.time == 0)
        {
            StartCoroutine(Ending());
        }
    }
    public void Count()
    {
        counter++;
        if(counter == 1)
        {
            shoes_audio.clip = se[0];
            shoes_audio.Play();
        }
        else if(counter == 2)
        {
            shoes_audio.clip = se[1];
            shoes_audio.Play();
        }
    }
    public void Playing()
    {
        _audio.clip = audio[1];
        _audio.Play();
    }

    IEnumerator Ending()
    {
        isEnding = true;
        _audio.clip = audio[2];
        _audio.Play();
        shoes_new.SetActive(true);
        yield return new WaitForSeconds(audio[2].length);
        _scene.ActiveButton();
    }
}
