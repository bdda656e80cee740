/*
 * Waits a set delay after the scene starts, then loads the named scene asynchronously; in logo
 * mode it first fades a foreground CanvasGroup to opaque with DOTween before loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;
using DG.Tweening;

public class SceneLoader : MonoBehaviour
{
    [SerializeField] string scene;
    [SerializeField] float duration;
    [SerializeField] bool isLogo;
    [SerializeField] GameObject foreground;
    // Start is called before the first frame update
    void Start()
    {
        // Only one of the two coroutines runs; logo mode needs foreground assigned with a
        // CanvasGroup on it.
        if (isLogo)
        {
            StartCoroutine(LoadScenefromLogo());
            return;
        }
        StartCoroutine(LoadScene());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(duration);
        SceneManager.LoadSceneAsync(scene);
    }

    IEnumerator LoadScenefromLogo()
    {
        float fade_duration = 1.5f;
        // Logo mode waits duration plus the fade, e.g. 2 + 1.5 = 3.5 s before loading.
        yield return new WaitForSeconds(duration);

        foreground.SetActive(true);
        foreground.GetComponent<CanvasGroup>().DOFade(1f, fade_duration);
        yield return new WaitForSeconds(fade_duration);

        SceneManager.LoadSceneAsync(scene);
    }

}
