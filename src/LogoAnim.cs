/*
 * Hides the logo's parent once its animation ends, and keeps it hidden on later loads through a
 * static flag.
 */
using UnityEngine;

public class LogoAnim : MonoBehaviour
{

    /// <summary>
    /// Static, so its value outlives this object and Awake hides the logo straight away next time.
    /// </summary>
    public static bool OnAnimDone = false;
    public GameObject SoundObj;

    void Awake()
    {

        if (OnAnimDone)
        {
            gameObject.transform.parent.gameObject.SetActive(false);
        }

    }

    private void CallAd()
    {
    }
    void OnAnimEnd()
    {
        OnAnimDone = true;
        gameObject.transform.parent.gameObject.SetActive(false);
    }

}
