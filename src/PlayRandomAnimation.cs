/*
 * Works like PlayAnimationScript, but each time the object is enabled it picks one Anims set at
 * random from differentAnimation. It then cross-fades the Animator layers to that set's states.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayRandomAnimation : MonoBehaviour
{
    public Animator animator;
    public string[] selectedAnims;

    public List<Anims> differentAnimation = new List<Anims>();
    void OnEnable()

    {
        // The integer Random.Range excludes its upper bound, so with 3 sets the index is 0, 1 or
        // 2; the list needs at least one entry.
        selectedAnims = differentAnimation[Random.Range(0, differentAnimation.Count)].stateNames;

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
        // Entry i drives layer i with a 0.1 s cross-fade; empty entries go to the Null state.
        for (int i = 0; i < selectedAnims.Length; ++i)
        {
            if (selectedAnims[i] == string.Empty)
            {
                animator.CrossFade("Null", 0.1f, i);
            }
            else
            {
                animator.CrossFade(selectedAnims[i], 0.1f, i);
            }
        }
    }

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

/// <summary>
/// Serializable so the list of state sets can be edited in the Inspector.
/// </summary>
[System.Serializable]

public class Anims
{
    public string Name;
    public string[] stateNames;
}
