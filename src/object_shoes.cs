/*
 * Adds up watering time while the shoe overlaps a D_watering trigger and the pot is pouring, and
 * feeds it to the animator as countup. When the shoes_ 4 state has played through, it reports to
 * the sequencer and triggers shoes_end.
 */
using UnityEngine;
using TouchScript.Gestures;

public class object_shoes : MonoBehaviour
{
    private Animator _animator;
    //----------------------
    private bool press = false;
    private bool overlap = false;
    private bool hold = false;

    private float countup = 0;
    //----------------------
    public Sequencer_datsuo sequencer;
    public object_pot pot;
    //----------------------
    void Start()
    {
        _animator = GetComponent<Animator>();
    }

    void Update()
    {
        // countup never decreases, so watering progress carries over between separate pours.
        if(overlap && pot.isWater)
        {
            countup += Time.deltaTime;
        }
        _animator.SetFloat("countup",countup);

        if(_animator.GetCurrentAnimatorStateInfo(0).IsName("shoes_ 4")){
            // normalizedTime reaches 1 at the end of the state's first full play.
            if(_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                sequencer.Count();
                _animator.SetTrigger("shoes_end");
            }
        }
    }

    #region EventHandler
    private void OnPressed(object sender, System.EventArgs e)
    {
        press = true;
    }
    private void OnReleased(object sender, System.EventArgs e)
    {
        press = false;
        hold = false;
    }
    private void OnLongPressed(object sender, System.EventArgs e)
    {
        hold = true;
    }
    #endregion

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("D_watering")) overlap = true;
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("D_watering")) overlap = false;
    }
}
