/*
 * Reveals hidden scene-select buttons after a held gesture and loads numbered scenes behind a
 * fade. FixedUpdate counts steps while three or more touches or the G key are held; SwitchScene
 * maps an index to a scene name, fades in the foreground, then loads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TouchScript;
using DG.Tweening;

public class Switcher : MonoBehaviour
{
    public GameObject[] button;
    private int counter = 0;
    public GameObject foreground;
    // Start is called before the first frame update
    void Start()
    {
     
    }

    void FixedUpdate()
    {
        if  (3 <= Input.touchCount || Input.GetKey(KeyCode.G) )
    {
        counter++;
        // Needs 60 consecutive fixed steps, about 1.2 s at Unity's default 0.02 s step; any
        // release resets the count.
        if (60 <= counter)
        {
            foreach (var btn in button)
            {
                btn.gameObject.SetActive(true);
            }
            counter = 0;
        }
    }
    else
    {
        counter = 0;
    }
    }

    

    public void SwitchScene(int scene){
        string _scene = "";
        switch (scene){
            // Indices 0 to 7 map to two-digit names, e.g. 3 gives "03".
            case 0 : _scene = "00"; break;
            case 1 : _scene = "01"; break;
            case 2 : _scene = "02"; break;
            case 3 : _scene = "03"; break;
            case 4 : _scene = "04"; break;
            case 5 : _scene = "05"; break;
            case 6 : _scene = "06"; break;
            case 7 : _scene = "07"; break;
        }
        StartCoroutine(LoadScene(_scene));

    }

    IEnumerator LoadScene(string scene)
    {
        float duration = 3.5f;
        foreground.SetActive(true);
        foreground.GetComponent<CanvasGroup>().DOFade(1f, duration);
        yield return new WaitForSeconds(duration);

        SceneManager.LoadSceneAsync(scene);
    }

    public void Disable()
    {
        foreach (var btn in button)
        {
            btn.SetActive(false);
        }
    }


}
