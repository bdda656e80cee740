/*
 * Shows timed subtitles in a TextMeshPro label while a matching clip plays on this object's
 * AudioSource. Start reads the language and subtitle settings from PlayerPrefs; Update starts the
 * updateSubtitle coroutine once the named clip is playing, and the coroutine steps through
 * subtitleList writing Japanese or English text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using TMPro;

public class SubtitleManager : MonoBehaviour
{
    /// <summary>
    /// Update sets this back to true whenever the audio is not playing.
    /// </summary>
    private bool isAudioEnd = true;
    public TextMeshProUGUI _text;
    private AudioSource _audio;
    private string lang, sub;
    public string _name;
    
    public Color speaker = new Color(0f,0f,0f);
    public Color listener = new Color(0.45f, 0.45f, 0.45f);


    [System.Serializable]
    public struct subtitle
    {
        [SerializeField] public string ja;
        [SerializeField] public string en;
        [SerializeField] public float duration;
        [SerializeField] public bool isKomi;
    }
    
    public List<subtitle> subtitleList;//リストを作る
    public bool isFirst;
    // Start is called before the first frame update
    void Start()
    {
        lang = PlayerPrefs.GetString("language");
        sub = PlayerPrefs.GetString("subtitle");    
        _audio = GetComponent<AudioSource>();
        isFirst = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Subtitles run only when the stored setting is exactly "on" and the current clip's name
        // equals _name; isFirst is set true here only in Start, so the sequence starts once unless
        // reset from outside.
        if (sub == "on" && _audio.clip.name == _name)
        {
            if (_audio.isPlaying && isAudioEnd && isFirst)
            {
                StartCoroutine(updateSubtitle());
                isAudioEnd = false;
                isFirst = false;
            }
        }
        
        if (!_audio.isPlaying)
        {
            isAudioEnd= true;
        }
    }

    public IEnumerator updateSubtitle()
    {
        float _prevTime = 0f;
      
        foreach (var _sub in subtitleList)
        {
            // duration is a time from the start of the sequence, not a gap: entries at 2 and 5
            // wait 2 s, then 3 s.
            yield return new WaitForSeconds(_sub.duration-_prevTime);
            if (_sub.isKomi){
                _text.color = speaker;
            }
            else{
                _text.color = speaker;
            }
            // Any other language value leaves the text unchanged.
            switch (lang){
                case "Japanese":
                    if (_sub.isKomi){
                        _text.text = "<style=\"Listener\">—— <style=\"Normal\">" + _sub.ja;
                    }
                    else{
                        _text.text = _sub.ja;
                    }
                break;
                case "English":
                    if (_sub.isKomi){
                        _text.text = "<style=\"Listener\">—— <style=\"ENGLISH\">" + _sub.en;
                    }
                    else{
                        _text.text = "<style=\"ENGLISH\">" + _sub.en;
                    }
                break;
            }

            _prevTime = _sub.duration;
        }
    }
    
}
