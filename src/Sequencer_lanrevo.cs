/*
 * Plays audio[0], then audio[1] together with video[0]. At 38 s into the video the dish and plate
 * appear, and the video sprite fades out over 5 s before its object is deactivated. countFinish
 * tallies finished dishes. Ending is started from outside; it plays audio[2] and enables the scene
 * button one second after that clip ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using DG.Tweening;

public class Sequencer_lanrevo : MonoBehaviour
{
    public AudioClip[] audio;
    public VideoClip[] video;
    public VideoPlayer _video;
    public GameObject dish;
    public GameObject plate;
    //--------------
    public int count;
    public _SceneManager _scene;

    void Start()
    {
        StartCoroutine(Opening());
    }

    public void countFinish()
    {
        count++;
    }
    #region Opening
    IEnumerator Opening()
    {
        AudioSource _audio = GetComponent<AudioSource>();
        _audio.clip = audio[0];
        _audio.Play();
        yield return new WaitForSeconds(audio[0].length);
        _audio.clip = audio[1];
        _audio.Play();
        _video.clip = video[0];
        _video.Play();
        yield return new WaitForSeconds(38f);
        dish.SetActive(true);
        plate.SetActive(true);

        // The 5 s wait matches the fade, so the object is deactivated only once it is transparent.
        _video.gameObject.GetComponent<SpriteRenderer>().DOFade(0f, 5f);
        yield return new WaitForSeconds(5f);
        _video.gameObject.SetActive(false);
    }
    #endregion

    public IEnumerator Ending()
    {
        AudioSource _audio = GetComponent<AudioSource>();
        _audio.clip = audio[2];
        _audio.Play();
        yield return new WaitForSeconds(audio[2].length + 1f);
        _scene.ActiveButton();
    }
}
