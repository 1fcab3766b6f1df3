/*
 * Plays a pre-fight cutscene that shows each fighter in turn, then hands control to the match.
 * CutSceneCharacter resolves the two fighter names to prefabs from MyCutsceneCharacter and starts
 * the SceneController coroutine. That coroutine hides the main-menu scene and shows each chosen
 * prefab for twelve seconds behind a spawned fade overlay. It then restores the gameplay camera
 * and sets up the UI for the current game mode before calling UFE.GameBeginning. Character1 and
 * Character2 carry the lookup result into the coroutine, so the lookup must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CutSceneController : MonoBehaviour
{

    /// <summary>
    /// Prefabs matched by their object name against the strings passed to CutSceneCharacter.
    /// </summary>
    public GameObject[] MyCutsceneCharacter;
    private GameObject Character1;
    private GameObject Character2;
    public GameObject CutSceneCamera;
    public GameObject InGameUI;
    public GameObject[] Gameplaybutton;
    public GameObject MainMenuB;
    public GameObject FirstBGameplay;
    public GameObject painfade;
    public GameObject MainCamera;
    public GameObject MainMCharacter1;
    public GameObject MainMCharacter2;
    public GameObject Ref;
    public GameObject MainmenuCamera;
    public GameObject MainGameSound;
   /// <summary>
   /// Live copies of the chosen prefabs; each is destroyed before the cutscene moves on.
   /// </summary>
   [HideInInspector] public GameObject myChar1;
    [HideInInspector] public GameObject myChar2;
    public Material RingMat;


    public void CutSceneCharacter(string player1,string player2)
    {

       
        Debug.Log(player1 + " vs "+  player2);

        for (int i = 0; i < MyCutsceneCharacter.Length; i++)
        {

            // Takes the first entry whose name equals player1 exactly; if none matches, Character1
            // keeps whatever it held before (null on the first call), and no first fighter is
            // shown.
            if (player1 == MyCutsceneCharacter[i].name)
            {
                Character1 = MyCutsceneCharacter[i];
                break;
            }

           
        }

        for (int i = 0; i < MyCutsceneCharacter.Length; i++)
        {

                if (player2 == MyCutsceneCharacter[i].name)
                {
                    Character2 = MyCutsceneCharacter[i];
                break;
                 }
        }



        // Started by name, so the string must match the coroutine method below.
        StartCoroutine("SceneController");

   
    }


    IEnumerator SceneController()
    {
        // MainMenu objects disable: referee, characters, camera, sound
        MainMCharacter1.SetActive(false);
        MainMCharacter2.SetActive(false);
        Ref.SetActive(false);
        MainmenuCamera.SetActive(false);
        MainGameSound.SetActive(false);

        CutSceneCamera.SetActive(true);
      
        if (Character1 != null)
        {
            myChar1 = Instantiate(Character1);
        }

        // Each fighter stays 12 s on screen, then the fade is spawned, then 3 s more pass before
        // removal; the whole cutscene takes 12+3+12+3 = 30 s.
        yield return new WaitForSeconds(12);

        // PainFade2 fades in for 3 seconds, then out for 3. The swap 3 seconds later falls under
        // full black.
        Instantiate(painfade);
        yield return new WaitForSeconds(3);

        Destroy(myChar1);

        if (Character2 != null)
        {
            myChar2 = Instantiate(Character2);
        }

        yield return new WaitForSeconds(12);

        Instantiate(painfade);
        yield return new WaitForSeconds(3);

        Destroy(myChar2);


        // The cutscene camera is switched off as a GameObject, but the main camera comes back only
        // through its Camera component being enabled.
        CutSceneCamera.SetActive(false);
        MainCamera.GetComponent<Camera>().enabled = true;
       
      

        // Only CPU-vs-CPU versus matches hide the in-game UI; the menu button is shown in both
        // branches.
        if (UFE.gameMode == GameMode.VersusMode && UFE.isCpuVsCpu == true)
        {
            InGameUI.SetActive(false);
            MainMenuB.SetActive(true);
        }
        else
        {
            InGameUI.SetActive(true);
            MainMenuB.SetActive(true);
        }

      
        // In the training room every gameplay button is made unclickable and only FirstBGameplay
        // keeps its tween, which enabling ForAnimation starts at once through its OnEnable.
        if (UFE.gameMode == GameMode.TrainingRoom)
        {
            foreach (GameObject item in Gameplaybutton)
            {
                item.GetComponent<Button>().interactable = false;
                item.GetComponent<Image>().raycastTarget = false;
                item.GetComponent<EasyTween>().enabled = false;
                item.GetComponent<ForAnimation>().enabled = false;
            }

            FirstBGameplay.GetComponent<EasyTween>().enabled = true;
            FirstBGameplay.GetComponent<ForAnimation>().enabled = true;



        }

        // Every other mode re-enables the buttons and switches all tweens off, undoing the
        // training setup from an earlier run.
        if (UFE.gameMode != GameMode.TrainingRoom)
        {
            foreach (GameObject item in Gameplaybutton)
            {
                item.GetComponent<Button>().interactable = true;
                item.GetComponent<Image>().raycastTarget = true;
                item.GetComponent<EasyTween>().enabled = false;
                item.GetComponent<ForAnimation>().enabled = false;
            }

            FirstBGameplay.GetComponent<EasyTween>().enabled = false;
            FirstBGameplay.GetComponent<ForAnimation>().enabled = false;

        }

      

        ConsoliAds.Instance.HideBanner();


        RingMat.color = Color.white;

        // Runs last, after cameras, UI and the ring material are set.
        UFE.GameBeginning();

    }
}
