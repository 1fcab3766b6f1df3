/*
 * Drives each job through xUnit, building objects with Scene and advancing game time with
 * Scene.Frames or Engine.Step, then checking component state, Animator layers and the printed log.
 * Each test redirects Console into its own StringWriter, so Debug.Log lines can be matched with
 * regexes. Parallel runs are off because Engine's frame lists and time, UFE's settings and
 * Console.Out are all shared across the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through the scripts as the start joins them; the engine's stand-in keeps static state.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each log holds only that test's output.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        Console.SetOut(log);
    }

    [Fact]
    public void TriggerPlaysItsStatesOnACharacterAfterTheDelayAndIgnoresOtherTags()
    {
        Animationtriggerscript trigger = Scene.Trigger();
        BoxCollider collider = trigger.GetComponent<BoxCollider>();
        trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject("Crate").AddComponent<BoxCollider>());
        Assert.True(collider.enabled);
        // A copy, because the prefab's scripts never run. One frame runs its Start, so the intro
        // plays before it enters.
        GameObject fighter = UnityEngine.Object.Instantiate(Scene.Fighter("Tiger"));
        Scene.Frames(0.1f);
        trigger.gameObject.SendMessage("OnTriggerEnter", fighter.GetComponent<BoxCollider>());
        Assert.False(collider.enabled);
        // At 1.8 s after entry the 2 s delay hasn't passed, so only the intro shows. At 2.1 s,
        // Taunt and Wave have replaced both layers.
        Scene.Frames(1.8f);
        Assert.Equal("TigerIntro, Null", Scene.Layers(fighter));
        Scene.Frames(0.3f);
        Assert.Equal("Taunt, Wave", Scene.Layers(fighter));
    }

    /// <summary>
    /// Columns are mode, CPU flag, whether InGameUI ends active, each button's
    /// interactable-and-raycastTarget, and each button's tween state. CPU-vs-CPU leaves InGameUI
    /// off. TrainingRoom locks every button and opens only the first one's tween.
    /// </summary>
    [Theory]
    [InlineData(GameMode.VersusMode, false, true, "True True True", "False False False")]
    [InlineData(GameMode.VersusMode, true, false, "True True True", "False False False")]
    [InlineData(GameMode.TrainingRoom, false, true, "False False False", "True False False")]
    public void CutScenePlaysBothIntrosThenSetsUpAndStartsTheMatch(GameMode mode, bool cpu, bool inGameUI, string unlocked, string tweened)
    {
        UFE.gameMode = mode;
        UFE.isCpuVsCpu = cpu;
        CutSceneController c = Scene.CutScene();
        c.CutSceneCharacter("Viper", "Crane");
        // After 1 s, the cut-scene camera is on, the menu objects are off and the first intro is
        // playing.
        Scene.Frames(1);
        Assert.True(c.CutSceneCamera.activeSelf);
        Assert.False(c.MainMCharacter1.activeSelf || c.MainMCharacter2.activeSelf || c.Ref.activeSelf || c.MainmenuCamera.activeSelf || c.MainGameSound.activeSelf);
        Assert.Equal("ViperIntro, Null", Scene.Layers(c.myChar1));
        // At 16 s, the first copy is destroyed and the second intro plays.
        Scene.Frames(15);
        Assert.False(c.myChar1);
        Assert.Equal("CraneIntro, Null", Scene.Layers(c.myChar2));
        // At 29.5 s nothing has logged "fight", yet by 31 s the match has begun, which pins the
        // end of the second intro between them.
        Scene.Frames(13.5f);
        Assert.DoesNotContain("fight", log.ToString());
        Scene.Frames(1.5f);
        Assert.False(c.myChar2 || c.CutSceneCamera.activeSelf);
        Assert.True(c.MainCamera.GetComponent<Camera>().enabled && c.MainMenuB.activeSelf);
        Assert.Equal(inGameUI, c.InGameUI.activeSelf);
        Assert.Equal(unlocked, string.Join(" ", c.Gameplaybutton.Select(b => b.GetComponent<Button>().interactable && b.GetComponent<Image>().raycastTarget)));
        Assert.Equal(tweened, string.Join(" ", c.Gameplaybutton.Select(b => b.GetComponent<EasyTween>().opened)));
        Assert.Equal(new Color(1, 1, 1, 1), c.RingMat.color);
        // Here . matches no newline, so HideBanner must be on the line just before the fight
        // begins.
        Assert.Matches("HideBanner.*\n.*the fight begins", log.ToString());
    }

    [Fact]
    public void CutSceneWithAnUnknownFighterPlaysNoIntroForIt()
    {
        CutSceneController c = Scene.CutScene();
        // Assert.Null, not just false, shows that no copy was ever made for the unknown name. The
        // second fighter still keeps the usual schedule.
        c.CutSceneCharacter("Nobody", "Crane");
        Scene.Frames(16);
        Assert.Null(c.myChar1);
        Assert.Equal("CraneIntro, Null", Scene.Layers(c.myChar2));
        Scene.Frames(15);
        Assert.Contains("the fight begins", log.ToString());
    }

    [Fact]
    public void ButtonTweenPlaysEachTimeItIsEnabled()
    {
        // Inactive until both components are on, so the single SetActive(true) sends ForAnimation
        // one OnEnable, which opens the tween.
        GameObject button = Scene.Inactive("Button");
        EasyTween tween = button.AddComponent<EasyTween>();
        ForAnimation animation = button.AddComponent<ForAnimation>();
        button.SetActive(true);
        Assert.True(tween.opened);
        // Toggling enabled while awake and active sends OnDisable, then OnEnable, which closes the
        // tween again.
        animation.enabled = false;
        animation.enabled = true;
        Assert.False(tween.opened);
    }

    [Fact]
    public void LogoPlaysOncePerRun()
    {
        // The flag is static and survives earlier tests in the process, so it is cleared to get a
        // first load.
        LogoAnim.OnAnimDone = false;
        LogoAnim logo = Scene.Logo();
        Assert.True(logo.transform.parent.gameObject.activeSelf);
        logo.gameObject.SendMessage("OnAnimEnd");
        Assert.False(logo.transform.parent.gameObject.activeSelf);
        Assert.False(Scene.Logo().transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void FadeRisesToOpaqueThenFallsAndIsDestroyed()
    {
        GameObject fade = UnityEngine.Object.Instantiate(Scene.Fade());
        GUITexture overlay = fade.GetComponent<GUITexture>();
        Texture texture = overlay.texture;
        List<float> alphas = new List<float>();
        // Records alpha before each 0.1 s step, capped at 100 steps in case the fade never ends.
        for (int i = 0; fade && i < 100; i++)
        {
            alphas.Add(overlay.color.a);
            Engine.Step(0.1f);
        }
        // The peak must be about 1 at sample 29–31 (around 3 s), with a non-decreasing rise and a
        // non-increasing fall. Between 58 and 64 samples puts the destroy near 6 s.
        int peak = alphas.IndexOf(alphas.Max());
        Assert.Equal(1f, alphas[peak], 2);
        Assert.Equal(alphas.Take(peak).Order(), alphas.Take(peak));
        Assert.Equal(alphas.Skip(peak).OrderDescending(), alphas.Skip(peak));
        Assert.InRange(peak, 29, 31);
        Assert.InRange(alphas.Count, 58, 64);
        // The texture read at the start must be destroyed along with the fade.
        Assert.False(texture);
    }

    [Fact]
    public void SetAnimationPlaysEachLayerOnStartAndOnRequest()
    {
        GameObject fighter = UnityEngine.Object.Instantiate(Scene.Fighter("Crane"));
        Scene.Frames(0.1f);
        Assert.Equal("CraneIntro, Null", Scene.Layers(fighter));
        // An empty state name is expected to show as Null on its layer.
        fighter.GetComponent<PlayAnimationScript>().PlayAnims(new[] { "", "Block" });
        Assert.Equal("Null, Block", Scene.Layers(fighter));
    }

    [Fact]
    public void RandomAnimationPlaysAnyOfItsSetsOnEachEnable()
    {
        PlayRandomAnimation random = Scene.Dancer();
        HashSet<string> played = new HashSet<string>();
        // Forty enable cycles must produce exactly the two configured sets, so both must appear
        // and nothing else.
        for (int i = 0; i < 40; i++)
        {
            random.gameObject.SetActive(true);
            played.Add(Scene.Layers(random.gameObject));
            random.gameObject.SetActive(false);
        }
        Assert.Equal(new[] { "Bow, Smile", "Cheer, Null" }, played.Order());
    }

    [Fact]
    public void StoreLinksOpenTheDevelopersAndTheGamesPages()
    {
        new GameObject("Menu").AddComponent<morerateusscript>().more();
        new GameObject("Menu").AddComponent<morerateusscript>().RateUS();
        // The developer page must open first, with the game's page on the next line.
        Assert.Matches("OpenURL .*/store/apps/dev\\?id=.*\n.*OpenURL .*/store/apps/details\\?id=", log.ToString());
    }

    [Fact]
    public void MenuAdsAskForBanner9AndInterstitial0()
    {
        new GameObject("Menu").AddComponent<myAdCalls>().MenuAdsCall();
        Assert.Matches("ShowBanner\\(9\\)\n.*ShowInterstitial\\(0\\)\n", log.ToString());
    }
}
