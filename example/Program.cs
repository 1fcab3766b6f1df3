// The start: does Unity's part, which can't run here. Scene builds in code what the editor would
// hold, with the fields set before the scripts wake, as a scene load does; Main steps the frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static readonly string[] Fighters = { "Tiger", "Viper", "Crane" };

    public static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Engine.Step(0.1f);
        }
    }

    public static string Layers(GameObject go)
    {
        return string.Join(", ", go.GetComponent<Animator>().layers.OrderBy(l => l.Key).Select(l => l.Key + ":" + l.Value));
    }

    public static LogoAnim Logo()
    {
        GameObject logo = new GameObject("Logo");
        logo.transform.parent = new GameObject("LogoCanvas").transform;
        return logo.AddComponent<LogoAnim>();
    }

    public static GameObject Fighter(string name)
    {
        GameObject fighter = new GameObject(name, true) { tag = "CutsceneCharacter" };
        fighter.AddComponent<Animator>();
        fighter.AddComponent<BoxCollider>();
        fighter.AddComponent<PlayAnimationScript>().stateNames = new[] { name + "Intro", "" };
        return fighter;
    }

    public static GameObject Fade()
    {
        return new GameObject("PainFade", true).AddComponent<PainFade2>().gameObject;
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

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
        CutSceneController c = new GameObject("CutSceneController").AddComponent<CutSceneController>();
        c.MyCutsceneCharacter = Fighters.Select(Fighter).ToArray();
        c.painfade = Fade();
        c.CutSceneCamera = Inactive("CutSceneCamera");
        c.MainCamera = new GameObject("MainCamera");
        c.MainCamera.AddComponent<Camera>().enabled = false;
        c.InGameUI = Inactive("InGameUI");
        c.MainMenuB = Inactive("MainMenuButton");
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
        script.stateNames = new[] { "Taunt", "Wave" };
        script.delay = 2;
        return script;
    }

    public static PlayRandomAnimation Dancer()
    {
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
    public static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: FIGHTER1 FIGHTER2 [VersusMode|TrainingRoom] [cpu]; fighters: " + string.Join(", ", Scene.Fighters));
            return;
        }

        Console.WriteLine("== Splash logo");
        LogoAnim logo = Scene.Logo();
        Console.WriteLine("first load, logo showing: " + logo.transform.parent.gameObject.activeSelf);
        logo.gameObject.SendMessage("OnAnimEnd");
        Console.WriteLine("after OnAnimEnd, logo showing: " + logo.transform.parent.gameObject.activeSelf);
        Console.WriteLine("later load, logo showing: " + Scene.Logo().transform.parent.gameObject.activeSelf);

        Console.WriteLine("== Menu");
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<morerateusscript>().more();
        menu.GetComponent<morerateusscript>().RateUS();
        menu.AddComponent<myAdCalls>().MenuAdsCall();

        Console.WriteLine("== Cut-scene");
        UFE.gameMode = args.Length > 2 ? Enum.Parse<GameMode>(args[2]) : GameMode.VersusMode;
        UFE.isCpuVsCpu = args.Contains("cpu");
        CutSceneController c = Scene.CutScene();
        c.CutSceneCharacter(args[0], args[1]);
        Scene.Frames(1);
        Console.WriteLine("first intro: " + (c.myChar1 ? c.myChar1.name + " " + Scene.Layers(c.myChar1) : "none"));
        Scene.Frames(15);
        Console.WriteLine("second intro: " + (c.myChar2 ? c.myChar2.name + " " + Scene.Layers(c.myChar2) : "none"));
        Scene.Frames(15);
        foreach (GameObject go in new[] { c.CutSceneCamera, c.InGameUI, c.MainMenuB, c.MainMCharacter1, c.MainMCharacter2, c.Ref, c.MainmenuCamera, c.MainGameSound })
        {
            Console.WriteLine(go.name + " active: " + go.activeSelf);
        }
        Console.WriteLine("main camera on: " + c.MainCamera.GetComponent<Camera>().enabled);
        foreach (GameObject b in c.Gameplaybutton)
        {
            Console.WriteLine(b.name + ": interactable " + b.GetComponent<Button>().interactable + ", raycastTarget " + b.GetComponent<Image>().raycastTarget
                + ", tween on " + b.GetComponent<EasyTween>().enabled + ", opened " + b.GetComponent<EasyTween>().opened);
        }
        Console.WriteLine("ring colour: " + c.RingMat.color);

        Console.WriteLine("== Fade");
        GameObject fade = UnityEngine.Object.Instantiate(Scene.Fade());
        for (int second = 0; fade; second++)
        {
            Console.WriteLine(second + " s: alpha " + fade.GetComponent<GUITexture>().color.a.ToString("0.00"));
            Scene.Frames(1);
        }
        Console.WriteLine("fade gone");

        Console.WriteLine("== Trigger");
        Animationtriggerscript trigger = Scene.Trigger();
        GameObject crate = new GameObject("Crate") { tag = "Untagged" };
        trigger.gameObject.SendMessage("OnTriggerEnter", crate.AddComponent<BoxCollider>());
        Console.WriteLine("after Crate entered, trigger collider on: " + trigger.GetComponent<BoxCollider>().enabled);
        GameObject fighter = UnityEngine.Object.Instantiate(c.MyCutsceneCharacter[0]);
        Scene.Frames(0.1f);
        trigger.gameObject.SendMessage("OnTriggerEnter", fighter.GetComponent<BoxCollider>());
        Console.WriteLine("after " + fighter.name + " entered, trigger collider on: " + trigger.GetComponent<BoxCollider>().enabled);
        Scene.Frames(trigger.delay + 0.1f);
        Console.WriteLine(fighter.name + " layers after the delay: " + Scene.Layers(fighter));

        Console.WriteLine("== Random animation");
        PlayRandomAnimation random = Scene.Dancer();
        foreach (bool on in new[] { true, false, true })
        {
            random.gameObject.SetActive(on);
            if (on)
            {
                Console.WriteLine("enabled, played " + random.differentAnimation.First(a => a.stateNames == random.selectedAnims).Name + ": " + Scene.Layers(random.gameObject));
            }
        }
    }
}
