/*
 * Plays a randomly chosen clip from _clips each time the object is pressed.
 */
using UnityEngine;
using TouchScript.Gestures;

public class object_plastic : MonoBehaviour
{
    private AudioSource _audio;
    public AudioClip[] _clips;
    //----------------------
    public PressGesture pressGesture;
    //----------------------
    void Start()
    {
        _audio = GetComponent<AudioSource>();
    }

    void Update()
    {
        
    }

    #region EventHandler
    private void OnEnable()
    {
        pressGesture.Pressed += OnPressed;
    }
    private void OnDisable()
    {
        pressGesture.Pressed -= OnPressed;
    }
    private void OnLongPressed(object sender, System.EventArgs e)
    {

    }
    private void OnPressed(object sender, System.EventArgs e)
    {
        // The integer overload excludes the upper bound, so any index from 0 to Length - 1 can be
        // picked.
        _audio.PlayOneShot(_clips[Random.Range(0, _clips.Length)]);
    }
    private void OnReleased(object sender, System.EventArgs e)
    {

    }
    #endregion
}
