/*
 * Keeps every sprite transparent, fades them in over 15 s starting 90 s after Start, and enables
 * the scene button at 117 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using DG.Tweening;

public class Sequencer_talralin : MonoBehaviour
{
    public _SceneManager _scene;
    public SpriteRenderer[] sprite;

    void Start()
    {
        StartCoroutine(Ending());
        foreach (SpriteRenderer _sprite in sprite)
        {
            _sprite.color = new Color(1, 1, 1, 0);
        }
    }

    public IEnumerator Ending()
    {
        float time = 90f;
        yield return new WaitForSeconds(time);
        foreach (SpriteRenderer _sprite in sprite)
        {
            _sprite.color = new Color(1, 1, 1, 0);
            _sprite.DOFade(1f, 15f);
        }
        // Waits the remaining 27 s, so the button appears 12 s after the fade completes.
        yield return new WaitForSeconds(117 - time);
        _scene.ActiveButton();
    }
}
