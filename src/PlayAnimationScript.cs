/*
 * Cross-fades each Animator layer to a named state as soon as the object starts. Entry i of the
 * names array drives layer i, and an empty entry sends that layer to a state called Null.
 */
using UnityEngine;

public class PlayAnimationScript : MonoBehaviour
{

    public Animator animator;
    public string[] stateNames;


    void Start()
    {
        // An Animator on this object takes precedence over one assigned in the Inspector; with
        // neither, nothing plays.
        if (GetComponent<Animator>())
        {

            animator = GetComponent<Animator>();
        }

        if (animator)
        {
            PlayAnims();
        }
    }

    public void PlayAnims()
    {
        // For example {"Idle", ""} sends layer 0 to Idle and layer 1 to Null, each over 0.1 s.
        for (int i = 0; i < stateNames.Length; ++i)
        {
            if (stateNames[i] == string.Empty)
            {
                animator.CrossFade("Null", 0.1f, i);
            }
            else
            {
                animator.CrossFade(stateNames[i], 0.1f, i);
            }
        }
    }

    /// <summary>
    /// Same per-layer rule for a caller-supplied array; animator must already be set.
    /// </summary>
    public void PlayAnims(string[] stateAnims)
    {
        for (int i = 0; i < stateAnims.Length; ++i)
        {
            if (stateAnims[i] == string.Empty)
            {
                animator.CrossFade("Null", 0.1f, i);
            }
            else
            {
                animator.CrossFade(stateAnims[i], 0.1f, i);
            }
        }
    }
}
