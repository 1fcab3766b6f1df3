/*
 * Opens external store pages through Application.OpenURL: more opens the developer listing and
 * RateUS opens this game's page.
 */
using UnityEngine;

public class morerateusscript : MonoBehaviour
{
    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void RateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fightinggame");
    }
}
