/*
 * Shows timed subtitles in a TextMeshPro label while the AudioSource on this object plays the clip
 * named _name, using language and subtitle settings read from PlayerPrefs in Start. Update
 * launches updateSubtitle once and keeps its handle so stopCoroutine can cancel it; entries
 * flagged isKomi are drawn in the listener colour, others in the speaker colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class SubtitleManager1 : MonoBehaviour
{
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
    private Coroutine _coroutine;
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
        // Matching is case-sensitive: the setting must be "ON" and the clip name must equal _name
        // exactly.
        if (sub == "ON" && _audio.clip.name == _name)
        {
            if (_audio.isPlaying && isAudioEnd && isFirst)
            {
                _coroutine = StartCoroutine(updateSubtitle());
                isAudioEnd = false;
                isFirst = false;
            }
        }
        
        if (!_audio.isPlaying)
        {
            isAudioEnd= true;
        }
    }

    public void stopCoroutine()
    {
        // Halts the sequence started in Update; whatever text is already shown stays as it is.
        StopCoroutine(_coroutine);
    }
    public IEnumerator updateSubtitle()
    {
        float _prevTime = 0f;
      
        foreach (var _sub in subtitleList)
        {
            // Each duration is an absolute time from the start, so entries at 1.5 and 4 wait 1.5
            // s, then 2.5 s.
            yield return new WaitForSeconds(_sub.duration-_prevTime);
            if (_sub.isKomi){
                _text.color = listener;
            }
            else{
                _text.color = speaker;
            }
            switch (lang){
                case "JAPANESE":
                    _text.text = _sub.ja;
                break;
                case "ENGLISH":
                    _text.text = "<style=\"ENGLISH\">" + _sub.en;
                break;
            }
            

            _prevTime = _sub.duration;
        }
    }
    
}
