/*
 * Times the opening: audio[0] starts, the boys appear at 12 s and the cars at 25 s, which also
 * starts an endless car loop. The scene button is then enabled and audio[1] plays. Cars repeats
 * the car sound and animation at random intervals and picks the boys' reaction from isMoon, which
 * object_boys sets while pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Sequencer_nordevia : MonoBehaviour
{
    public AudioClip[] audio;
    public GameObject boys;
    public GameObject cars;
    public bool isMoon = false;
    public _SceneManager _scene;

    void Start()
    {
        StartCoroutine(Opening());
    }

    IEnumerator Opening()
    {
        AudioSource _audio = GetComponent<AudioSource>();
        _audio.clip = audio[0];
        _audio.Play();
        yield return new WaitForSeconds(12f);
        boys.SetActive(true);
        yield return new WaitForSeconds(13f);
        cars.SetActive(true);
        StartCoroutine(Cars());

        // The elapsed time here adds up to the clip length minus one second. With a 60 s clip, 12
        // + 13 + 34 = 59 s.
        yield return new WaitForSeconds(audio[0].length - 26f);
        _scene.ActiveButton();
        yield return new WaitForSeconds(1f);
        _audio.clip = audio[1];
        _audio.Play();
        yield return new WaitForSeconds(audio[1].length);
    }

    public IEnumerator Cars()
    {
        Animator cars_animator = cars.GetComponent<Animator>();
        Animator boys_animator = boys.GetComponent<Animator>();
        AudioSource cars_audio = cars.GetComponent<AudioSource>();
        yield return new WaitForSeconds(Random.Range(1, 3f));
        cars_audio.Play();
        yield return new WaitForSeconds(1f);
        cars_animator.SetTrigger("car_01");
        yield return new WaitForSeconds(4f);
        if (isMoon)
        {
            boys_animator.SetTrigger("dancing");
        }
        else
        {
            boys_animator.SetTrigger("dust_off");
        }
        yield return new WaitForSeconds(Random.Range(10f, 15f));
        cars_animator.SetTrigger("far_dust");
        // Each pass starts a fresh coroutine, so the loop keeps going for as long as this object
        // runs coroutines.
        StartCoroutine(Cars());
    }
}
