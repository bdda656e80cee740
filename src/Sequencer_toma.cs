/*
 * Drives a turn-based spinning scene. After a 48 s opening, the first spin object slides to the
 * center and becomes draggable. When an object's child TouchDragSpeed reports isSpin, Update
 * starts that object's Sequence once; Sequence plays its clip, returns the object home and brings
 * the next object to the center. The last object starts Ending instead. _homePosition is shared
 * between the coroutines and holds where the centered object goes back to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using DG.Tweening;
using TouchScript.Gestures;
using TouchScript.Gestures.TransformGestures;

public class Sequencer_toma : MonoBehaviour
{
    private AudioSource _audio;
    public AudioClip[] _clip;
    public GameObject[] spin_object;
    public GameObject[] _object;
    private Vector3 _homePosition;
    private int counter = 0;
    private bool isEnding = false;
    public _SceneManager _scene;
    /// <summary>
    /// One flag per spin object, so each Sequence or Ending starts only once. spin_object may hold
    /// at most four entries.
    /// </summary>
    private bool[] isSpin = new bool[4];
    public bool onTransform = false;
    // Start is called before the first frame update
    void Start()
    {
        _audio = GetComponent<AudioSource>();
        StartCoroutine(Opening());
    }

    // Update is called once per frame
    void Update()
    {
        int _lastIndex = spin_object.Length - 1; 
        for (int i = 0; i < _lastIndex; i++)
        {
            if (spin_object[i].transform.GetChild(0).GetComponent<TouchDragSpeed>().isSpin && isSpin[i] == false)
            {
                StartCoroutine(Sequence(i));
                isSpin[i] = true;
            }
        }
        if(spin_object[_lastIndex].transform.GetChild(0).GetComponent<TouchDragSpeed>().isSpin && isSpin[_lastIndex] == false)
        {
            StartCoroutine(Ending());
            isSpin[_lastIndex] = true;
        }
    }
    IEnumerator Opening()
    {
        float _time = 3;
        // Starts the 3 s move early, so the object reaches the center exactly 48 s after start.
        yield return new WaitForSeconds(48.0f - _time);

        Vector3 _pos = new Vector3(3, 2, 0);
        // Recorded before the move, so Sequence can send this object back.
        _homePosition = spin_object[0].transform.position;
        spin_object[0].transform.DOMove(_pos, _time).SetEase(Ease.InOutQuad);
        spin_object[0].GetComponent<TransformGesture>().enabled = true;
        spin_object[0].GetComponent<BoxCollider2D>().enabled = true;
        foreach(GameObject _spin in _object)
        {
            _spin.GetComponent<TransformGesture>().enabled = true;
            _spin.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    IEnumerator Sequence(int index)
    {
        Vector3 _pos = new Vector3(3, 2, 0);
        float _time = 3;
        // Each object index plays the clip of the same index; Ending uses clips 3 and 4.
        _audio.clip = _clip[index];
        _audio.Play();
        // Index 2 has its own timing and leaves _homePosition unchanged. The next object is
        // activated 14 s after the clip starts and moves in 2 s later.
        if(index == 2)
        {
            yield return new WaitForSeconds(9.5f);

            spin_object[index].GetComponent<TransformGesture>().enabled = false;
            spin_object[index].GetComponent<BoxCollider2D>().enabled = false;
            spin_object[index].transform.DOMove(_homePosition, _time).SetEase(Ease.InOutQuad);
            spin_object[index].transform.GetChild(0).GetComponent<TouchDragSpeed>().onTransform = false;

            yield return new WaitForSeconds(4.5f);

            // Stops the spin animation once the 3 s return has had time to finish.
            spin_object[index].transform.GetChild(0).GetComponent<TouchDragSpeed>()._animator.SetFloat("speed", 0);
            spin_object[index + 1].SetActive(true);

            yield return new WaitForSeconds(2f);

            spin_object[index + 1].transform.DOMove(_pos, _time).SetEase(Ease.InOutQuad);
            spin_object[index + 1].GetComponent<TransformGesture>().enabled = true;
            spin_object[index + 1].GetComponent<BoxCollider2D>().enabled = true;
        }
        else
        {
            // Starts the 3 s swap so that it ends with the clip. A 20 s clip waits 17 s.
            yield return new WaitForSeconds(_clip[index].length - _time);

            spin_object[index].GetComponent<TransformGesture>().enabled = false;
            spin_object[index].GetComponent<BoxCollider2D>().enabled = false;
            spin_object[index].transform.DOMove(_homePosition, _time).SetEase(Ease.InOutQuad);
            spin_object[index].transform.GetChild(0).GetComponent<TouchDragSpeed>().onTransform = false;

            // Order matters: the current object is sent to the old _homePosition first, then the
            // next object's home is read before it starts moving.
            _homePosition = spin_object[index + 1].transform.position;
            spin_object[index + 1].transform.DOMove(_pos, _time).SetEase(Ease.InOutQuad);
            spin_object[index + 1].GetComponent<TransformGesture>().enabled = true;
            spin_object[index + 1].GetComponent<BoxCollider2D>().enabled = true;

            yield return new WaitForSeconds(_time);

            spin_object[index].transform.GetChild(0).GetComponent<TouchDragSpeed>()._animator.SetFloat("speed", 0);
        }
    }

    IEnumerator Ending()
    {
        _audio.clip = _clip[3];
        _audio.Play();
        
        yield return new WaitForSeconds(_clip[3].length);
        // After _clip[3] ends, all spin objects become draggable at once.
        foreach (GameObject _spin in spin_object)
        {
            _spin.GetComponent<TransformGesture>().enabled = true;
            _spin.GetComponent<BoxCollider2D>().enabled = true;
        }
        isEnding = true;
        _scene.ActiveButton();
        _audio.clip = _clip[4];
        _audio.Play();

        yield return new WaitForSeconds(_clip[4].length);
    } 
    
    /// <summary>
    /// Start and complete both toggle, so a matched pair leaves onTransform as it was, while an
    /// unmatched call inverts it.
    /// </summary>
    public void OnTransformStart()
    {
        onTransform = !onTransform;
    }
    public void OnTransformConplete()
    {
        onTransform = !onTransform;
    }
}
