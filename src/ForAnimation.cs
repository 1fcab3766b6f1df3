/*
 * Plays the EasyTween open/close animation on this object each time the component is enabled.
 */
using UnityEngine;

public class ForAnimation : MonoBehaviour
{


    private void OnEnable()
    {
        PlayTween();

    }
   public void PlayTween()
    {
        Debug.Log("asdf");
        GetComponent<EasyTween>().OpenCloseObjectAnimation();

    }

}
