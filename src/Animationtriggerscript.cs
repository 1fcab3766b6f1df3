/*
 * When an object tagged CutsceneCharacter enters this trigger, waits delay seconds and then plays
 * stateNames on it; disabling the BoxCollider makes this fire once.
 */
using System.Collections;
using UnityEngine;

public class Animationtriggerscript : MonoBehaviour
{
    public string[] stateNames;
    public float delay;

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "CutsceneCharacter")
        {            
            StartCoroutine("PlayAnim", obj.gameObject);
            GetComponent<BoxCollider>().enabled = false;
        }
    }

    IEnumerator PlayAnim(GameObject obj)
    {
        yield return new WaitForSeconds(delay);
        // Throws if the entering object lacks a PlayAnimationScript.
        obj.GetComponent<PlayAnimationScript>().PlayAnims(stateNames);
    }
}
