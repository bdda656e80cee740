/*
 * Turns a held watering pot into pouring. Update estimates the pot's velocity each frame. Once the
 * pot has stayed within val on both axes for over 0.15 s while pressed, it starts the pour
 * animation and sound and spawns a puddle. Moving or releasing stops pouring. The first press also
 * triggers the pot and background animations and switches the sequencer's music. object_shoes
 * reads isWater.
 */
using UnityEngine;
using TouchScript.Gestures;

public class object_pot : MonoBehaviour
{
    public Sequencer_datsuo sequencer;
    // アニメーション
    private Animator _animator;
    private Animator bg_animator;
    //オーディオ
    private AudioSource _audio;
    //----------------------
    public LongPressGesture longPressGesture;
    public PressGesture pressGesture;
    public ReleaseGesture releaseGesture;
    //----------------------
    public GameObject puddle;
    public GameObject bg;
    //----------------------
    private float rotZ;
    //----------------------
    private Vector3 _prevPosition;
    public bool isStop = false;
    public bool isPress = false;
    public bool isWater = false;
    public bool isFirst = false;
    private float second = 0;
    public float val;
    public float _second;
    //----------------------
    void Start()
    {
        _animator = GetComponent<Animator>();
        _audio = GetComponent<AudioSource>();
        bg_animator = bg.GetComponent<Animator>();
        _prevPosition = this.transform.position;
    }

    void Update()
    {
        // Skips paused or zero-length frames, so the division below cannot be by zero.
        if (Mathf.Approximately(Time.deltaTime, 0)) return;

        Vector3 _position = this.transform.position;
        Vector3 _velocityVector = (_position - _prevPosition) / Time.deltaTime;
        _prevPosition = _position;
        if (isPress)
        {
            // The bounds are strict on each axis. With val 0.5, a drift of 0.3 units per second
            // counts as still, but 0.5 does not.
            if(_velocityVector.x > -val && _velocityVector.x < val && _velocityVector.y > -val && _velocityVector.y < val)
            {
                isStop = true;
                second += Time.deltaTime;
            }
            else
            {
                isStop = false;
                isWater = false;
                _animator.SetBool("pot_hold", false);
                _audio.Stop();
                second = 0;
            }
            if (isStop)
            {
                // isWater makes this fire once per still period. Moving resets it, so stopping
                // again spawns another puddle.
                if (!isWater && second > 0.15f)
                {
                    OnLongPress();
                    isWater = true;
                }
            }        
        }
        
        Debug.Log(isStop);
        Debug.Log(isWater);
    }

    #region EventHandler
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

    private void OnLongPress()
    {
        rotZ = Random.Range(0, 360);
        _animator.SetBool("pot_hold", true);
        _audio.Play();

        // The puddle lands 7 units left of and 2.5 units above the pot, at the random angle.
        Instantiate(puddle, new Vector3(transform.position.x - 7, transform.position.y + 2.5f, 0), Quaternion.Euler(0, 0, rotZ));
    }

    private void OnPressed(object sender, System.EventArgs e)
    {
        isPress = true;
        // isFirst is never reset, so the music switch happens only once.
        if (isFirst) return;
        _animator.SetTrigger("pot_touch");
        bg_animator.SetTrigger("pot_touch");
        sequencer.Playing();
        isFirst = true;
    }
    private void OnReleased(object sender, System.EventArgs e)
    {
        isPress = false;
        isWater = false;
        _animator.SetBool("pot_hold", false);
        _audio.Stop();
        second = 0;
    }
    #endregion

}
