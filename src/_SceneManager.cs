using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Audio;

public class _SceneManager : MonoBehaviour
{
    [SerializeField] private GameObject button;
    [SerializeField] private GameObject foreground;
    [SerializeField] private AudioClip touched;
    [SerializeField] private string scene;
    
    public AudioMixer audioMixer;
    private float[] vals = new float[4];
    public string[] strings;
    
    // Start is called before the first frame update
    void Start()
    {
        foreground.SetActive(true);
        foreground.GetComponent<CanvasGroup>().alpha = 1f;
        StartCoroutine(FadeIn());
        
         for(int i = 0; i < strings.Length; i++)
        {
            if (!PlayerPrefs.HasKey(strings[i])) continue;

            vals[i] = PlayerPrefs.GetFloat(strings[i]);
            audioMixer.SetFloat(strings[i], vals[i]);
        }
    }

    public void ActiveButton()
    {
        button.SetActive(true);
    }

    public void TouchedButton()
    {
        Transform child = button.transform.GetChild(0);
        child.GetComponent<AudioSource>().clip = touched;
        child.GetComponent<AudioSource>().Play();
        child.GetComponent<Animator>().SetTrigger("Touched");

        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        float duration = 3.5f;
        foreground.SetActive(true);
        foreground.GetComponent<CanvasGroup>().DOFade(1f, duration);
        yield return new WaitForSeconds(duration);

        SceneManager.LoadSceneAsync(scene);
    }

    IEnumerator FadeIn()
    {
        float fade_duration = 1.5f;
        foreground.GetComponent<CanvasGroup>().DOFade(0f, fade_duration);
        yield return new WaitForSeconds(fade_duration);
        foreground.SetActive(false);
    }

    public void EndGame()
    {
        #if UNITY_EDITOR
 return;
#else
 Application.Quit();
#endif
    }
}
