/*
 * Lets a press toggle the boys' mooning pose. A press sets the animator bool and the sequencer's
 * isMoon, and a release clears both. Each plays a sound only if the animator is still in the state
 * it is leaving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using TouchScript.Gestures;

public class object_boys : MonoBehaviour
{
    //------------------------
    public PressGesture pressGesture;
    public ReleaseGesture releaseGesture;
    //------------------------
    private Animator _animator;
    private AudioSource _audio;
    public AudioClip[] _clips;
    //シークエンサー
    public Sequencer_nordevia sequencer;

    // Start is called before the first frame update
    void Start()
    {
        _audio = GetComponent<AudioSource>();
        _animator = GetComponent<Animator>();
    }

    #region EventHandler
    /// <summary>
    /// OnEnable runs before Start, so the gesture fields must already be assigned in the scene.
    /// </summary>
    private void OnEnable()
    {
        pressGesture.Pressed += OnPressed;
        releaseGesture.Released += OnReleased;
    }
    private void OnDisable()
    {
        pressGesture.Pressed -= OnPressed;
        releaseGesture.Released -= OnReleased;
    }

    private void OnPressed(object sender, System.EventArgs e)
    {
        _animator.SetBool("mooning", true);
        sequencer.isMoon = true;
        // The transition begins on the animator's next update, so this still reads the state held
        // at the moment of pressing.
        if (_animator.GetCurrentAnimatorStateInfo(0).IsName("boys_wait"))
        {
            _audio.PlayOneShot(_clips[0]);
        }
    }
    private void OnReleased(object sender, System.EventArgs e)
    {
        _animator.SetBool("mooning", false);
        sequencer.isMoon = false;
        if (_animator.GetCurrentAnimatorStateInfo(0).IsName("boys_mooning"))
        {
            _audio.PlayOneShot(_clips[1]);
        }
    }
    #endregion
}
