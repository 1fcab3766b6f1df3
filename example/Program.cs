// The start, doing Unity's part: Scene builds what the editor would hold, its fields set before the
// scripts wake as a scene load does; Main runs each job, stepping frames on game time.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static readonly string[] Fighters = { "Tiger", "Viper", "Crane" };

    /// <summary>
    /// Runs Math.Round(seconds * 10) frames of 0.1 s of game time. For example, Frames(1.8f) runs
    /// 18 frames and Frames(0.1f) runs one. A coroutine waiting on a WaitForSeconds resumes on the
    /// first frame whose summed time reaches its wake time.
    /// </summary>
    public static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Engine.Step(0.1f);
        }
    }

    /// <summary>
    /// Joins the state each Animator layer last cross-faded to, ordered by layer index, giving
    /// strings such as "TigerIntro, Null" that the tests compare against.
    /// </summary>
    public static string Layers(GameObject go) => string.Join(", ", go.GetComponent<Animator>().layers.OrderBy(l => l.Key).Select(l => l.Value));

    /// <summary>
    /// The object is switched off before any component exists, so components added later get no
    /// Awake or OnEnable until SetActive(true), which leaves callers time to fill in their fields.
    /// </summary>
    public static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The parent is attached before AddComponent because adding to a live object wakes the script
    /// at once. Callers read the canvas's activeSelf to tell whether the logo shows.
    /// </summary>
    public static LogoAnim Logo()
    {
        GameObject logo = new GameObject("Logo");
        logo.transform.parent = new GameObject("LogoCanvas").transform;
        return logo.AddComponent<LogoAnim>();
    }

    public static GameObject Fighter(string name)
    {
        // As a prefab, its scripts get no messages; only copies from Object.Instantiate wake.
        // Copies keep the tag, which is what sets a fighter apart from the untagged Crate in the
        // trigger job.
        GameObject fighter = new GameObject(name, true) { tag = "CutsceneCharacter" };
        fighter.AddComponent<Animator>();
        fighter.AddComponent<BoxCollider>();
        // Instantiate clones member-wise, so every copy shares this one array.
        fighter.AddComponent<PlayAnimationScript>().stateNames = new[] { name + "Intro", "" };
        return fighter;
    }

    /// <summary>
    /// Returns the prefab; the fade only runs in a copy made with Instantiate.
    /// </summary>
    public static GameObject Fade() => new GameObject("PainFade", true).AddComponent<PainFade2>().gameObject;

    /// <summary>
    /// Built inactive so all four components are attached before any wakes. ForAnimation is
    /// switched off first, so the final SetActive(true) gives it Awake but no OnEnable, and its
    /// tween starts closed.
    /// </summary>
    static GameObject GameplayButton(string name)
    {
        GameObject button = Inactive(name);
        button.AddComponent<Button>();
        button.AddComponent<Image>();
        button.AddComponent<EasyTween>();
        button.AddComponent<ForAnimation>().enabled = false;
        button.SetActive(true);
        return button;
    }

    public static CutSceneController CutScene()
    {
        // The controller goes onto a live object, so its Awake and OnEnable run here, before the
        // fields below are set. Its Start waits for the next Engine.Step, by which time all of
        // them are.
        CutSceneController c = new GameObject("CutSceneController").AddComponent<CutSceneController>();
        c.MyCutsceneCharacter = Fighters.Select(Fighter).ToArray();
        c.painfade = Fade();
        c.CutSceneCamera = Inactive("CutSceneCamera");
        c.MainCamera = new GameObject("MainCamera");
        c.MainCamera.AddComponent<Camera>().enabled = false;
        c.InGameUI = Inactive("InGameUI");
        c.MainMenuB = Inactive("MainMenuButton");
        // FirstBGameplay refers to the Punch button itself, not to a separate object.
        c.Gameplaybutton = new[] { "Punch", "Kick", "Block" }.Select(GameplayButton).ToArray();
        c.FirstBGameplay = c.Gameplaybutton[0];
        c.MainMCharacter1 = new GameObject("MenuFighter1");
        c.MainMCharacter2 = new GameObject("MenuFighter2");
        c.Ref = new GameObject("Referee");
        c.MainmenuCamera = new GameObject("MainMenuCamera");
        c.MainGameSound = new GameObject("MainGameSound");
        c.RingMat = new Material { color = new Color(0.2f, 0.2f, 0.2f, 0.5f) };
        return c;
    }

    public static Animationtriggerscript Trigger()
    {
        GameObject trigger = new GameObject("Trigger");
        trigger.AddComponent<BoxCollider>();
        Animationtriggerscript script = trigger.AddComponent<Animationtriggerscript>();
        // Set after the script has woken but before its Start on the next Step. A delay of 2 means
        // 2 s of game time between a fighter entering and the states playing.
        script.stateNames = new[] { "Taunt", "Wave" };
        script.delay = 2;
        return script;
    }

    public static PlayRandomAnimation Dancer()
    {
        // Inactive, so PlayRandomAnimation wakes only on the first SetActive(true), after both
        // sets are in the list.
        GameObject dancer = Inactive("Dancer");
        dancer.AddComponent<Animator>();
        PlayRandomAnimation random = dancer.AddComponent<PlayRandomAnimation>();
        random.differentAnimation.Add(new Anims { Name = "Cheer", stateNames = new[] { "Cheer", "" } });
        random.differentAnimation.Add(new Anims { Name = "Bow", stateNames = new[] { "Bow", "Smile" } });
        return random;
    }
}

public static class Program
{
    static void Say(string line) => Console.WriteLine(line);

    /// <summary>
    /// Object's bool conversion is false for both null and destroyed, so "none" covers a copy that
    /// was never made and one already gone.
    /// </summary>
    static string Intro(GameObject copy) => copy ? copy.name + " " + Scene.Layers(copy) : "none";

    public static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Say("usage: FIGHTER1 FIGHTER2 [VersusMode|TrainingRoom] [cpu]; fighters: " + string.Join(" ", Scene.Fighters));
            return;
        }

        Say("== Splash logo");
        LogoAnim logo = Scene.Logo();
        Say("first load, logo showing: " + logo.transform.parent.gameObject.activeSelf);
        logo.gameObject.SendMessage("OnAnimEnd");
        Say("after OnAnimEnd: " + logo.transform.parent.gameObject.activeSelf);
        Say("later load: " + Scene.Logo().transform.parent.gameObject.activeSelf);

        Say("== Menu");
        new GameObject("Menu").AddComponent<morerateusscript>().more();
        new GameObject("Menu").AddComponent<morerateusscript>().RateUS();
        new GameObject("Menu").AddComponent<myAdCalls>().MenuAdsCall();

        Say("== Cut-scene");
        // Enum.Parse throws on any name outside GameMode, so "cpu" can't stand third. It is
        // matched anywhere in args, but it must follow a mode, as in "Tiger Viper TrainingRoom
        // cpu".
        UFE.gameMode = args.Length > 2 ? Enum.Parse<GameMode>(args[2]) : GameMode.VersusMode;
        UFE.isCpuVsCpu = args.Contains("cpu");
        CutSceneController c = Scene.CutScene();
        c.CutSceneCharacter(args[0], args[1]);
        // One second lets the controller's Start run and the first intro begin. The next 15 s
        // reach the second intro, and 15 more pass the start of the match.
        Scene.Frames(1);
        Say("first intro: " + Intro(c.myChar1));
        Scene.Frames(15);
        Say("second intro: " + Intro(c.myChar2));
        Scene.Frames(15);
        GameObject[] shown = { c.CutSceneCamera, c.InGameUI, c.MainMenuB, c.MainMCharacter1, c.MainMCharacter2, c.Ref, c.MainmenuCamera, c.MainGameSound };
        Say("active: " + string.Join(" ", shown.Where(go => go.activeSelf).Select(go => go.name)));
        Say("main camera on: " + c.MainCamera.GetComponent<Camera>().enabled);
        foreach (GameObject b in c.Gameplaybutton)
        {
            Say($"{b.name}: interactable {b.GetComponent<Button>().interactable}, raycastTarget {b.GetComponent<Image>().raycastTarget}, tween on {b.GetComponent<EasyTween>().enabled}, opened {b.GetComponent<EasyTween>().opened}");
        }
        Say("ring colour: " + c.RingMat.color);

        Say("== Fade");
        // Only the copy runs PainFade2. The loop ends once the copy's end-of-frame Destroy takes
        // effect, and it prints one alpha per 10 frames.
        GameObject fade = UnityEngine.Object.Instantiate(Scene.Fade());
        for (int second = 0; fade; second++)
        {
            Say($"{second} s: alpha {fade.GetComponent<GUITexture>().color.a:0.00}");
            Scene.Frames(1);
        }
        Say("fade gone");

        Say("== Trigger");
        Animationtriggerscript trigger = Scene.Trigger();
        // The Crate is untagged, so its entry leaves the trigger's collider on.
        trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject("Crate").AddComponent<BoxCollider>());
        Say("after Crate entered, collider on: " + trigger.GetComponent<BoxCollider>().enabled);
        // One 0.1 s frame runs the copy's Start before it enters the trigger.
        GameObject fighter = UnityEngine.Object.Instantiate(c.MyCutsceneCharacter[0]);
        Scene.Frames(0.1f);
        trigger.gameObject.SendMessage("OnTriggerEnter", fighter.GetComponent<BoxCollider>());
        Say($"after {fighter.name} entered, collider on: {trigger.GetComponent<BoxCollider>().enabled}");
        // 21 frames, 2.1 s, which is just past the 2 s delay.
        Scene.Frames(trigger.delay + 0.1f);
        Say("its layers after the delay: " + Scene.Layers(fighter));

        Say("== Random animation");
        PlayRandomAnimation random = Scene.Dancer();
        foreach (bool on in new[] { true, false, true })
        {
            random.gameObject.SetActive(on);
            // The played set is found by array reference, since == compares arrays by identity.
            // First throws if no set matches.
            Say(on ? $"enabled, played {random.differentAnimation.First(a => a.stateNames == random.selectedAnims).Name}: {Scene.Layers(random.gameObject)}" : "disabled");
        }
    }
}
