/*
 * Spawns a full-screen black overlay that fades in over three seconds, fades out over three more
 * and then destroys itself. Awake hands the object to FadeIn, which builds a one-pixel texture of
 * the color, attaches a GUITexture and starts DoFadeIn. DoFadeIn raises alpha to 1 and then chains
 * DoFade, which lowers it to 0 and removes the object and its texture.
 */
using UnityEngine;
using System.Collections;

public class PainFade2 : MonoBehaviour

{

    [HideInInspector]
    public GameObject painFadeObj;

    void Awake()
    {
        painFadeObj = gameObject;
        FadeIn(Color.black, 3f);
    }


    public void FadeIn(Color color, float fadeLength)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();

        painFadeObj.layer = 14;
        painFadeObj.AddComponent<GUITexture>();

        // GUITexture positions are in viewport units, so 0.5, 0.5 centers the overlay.
        painFadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000);

        // The coroutine runs up to its first yield at once, setting alpha to 0 before the texture
        // is assigned on the next line.
        StartCoroutine(DoFadeIn(fadeLength, true));

        painFadeObj.GetComponent<GUITexture>().texture = texture;

    }

    IEnumerator DoFade(float fadeLength, bool destroyTexture)
    {
        Vector4 tempColorVec = GetComponent<GUITexture>().color;

        tempColorVec.w = 0f;
        GetComponent<GUITexture>().color = tempColorVec;

        float time = 0f;

        while (time < fadeLength)
        {
            time += Time.deltaTime;

            // InverseLerp clamps to 0..1, so overshoot on the last frame still ends at alpha 0;
            // with fadeLength 3, time 2.25 gives 0.25.
            tempColorVec.w = Mathf.InverseLerp(fadeLength, 0f, time);

            GetComponent<GUITexture>().color = tempColorVec;
            yield return 0;
        }


        // Destroy takes effect at the end of the frame, so the component is still reachable below
        // to free the runtime-created texture.
        Destroy(gameObject);

        if (destroyTexture)
        {
            Destroy(GetComponent<GUITexture>().texture);
        }


    }

    IEnumerator DoFadeIn(float fadeLength, bool destroyTexture)
    {
        Vector4 tempColorVec = GetComponent<GUITexture>().color;

        tempColorVec.w = 0f;
        GetComponent<GUITexture>().color = tempColorVec;


        float time = 0f;

        while (time < fadeLength)
        {
            time += Time.deltaTime;

            // With fadeLength 3, time 1.5 gives alpha 0.5.
            tempColorVec.w = Mathf.InverseLerp(0f, fadeLength, time);

            GetComponent<GUITexture>().color = tempColorVec;
            yield return 0;
        }

        // The fade-out reuses the fade-in length, so the overlay lasts twice fadeLength in total.
        StartCoroutine(DoFade(fadeLength, true));

    }





}
