/*
 * Drives the game's scenes through text commands and checks what they leave behind. Each test
 * sends semicolon-separated commands such as tap, drag, wait, touch and back through Play to
 * Program.Run, then finds scene objects by name and inspects them. Level, Fry and Garnish build on
 * one another, so a test of a later step first replays the whole path up to it. Their waits are
 * sized to timings that the earlier tests check. The assertions compare clip names, activeSelf
 * flags, playing animation names, positions, sprites and the last request recorded on the ads and
 * promotion objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, played through the example's scenes and command lines. The engine
// stand-in's state is static, so the tests run one at a time, each from a fresh load of the menu.
public class JobTests
{
    /// <summary>
    /// Reaches gameplay. The level loads about 1.2 s after PLAY is tapped, and its loading screen
    /// then holds for about 4 s. 5.3 s clears both: the loading test sees the screen still up at
    /// 1.3 + 3.6 = 4.9 s and gone at 5.2 s.
    /// </summary>
    const string Level = "tap PLAY; wait 5.3";

    /// <summary>
    /// xUnit builds a new instance for every test method, so this constructor restarts the program
    /// before each test runs.
    /// </summary>
    public JobTests() { Program.Start(); }

    /// <summary>
    /// Splits only on ';' and passes each piece on with its leading space, so a name sent in a
    /// command must not contain a semicolon.
    /// </summary>
    static void Play(string lines)
    {
        foreach (var line in lines.Split(';')) Program.Run(line);
    }

    /// <summary>
    /// When nothing matches the name, GameObject.Find returns null and this call throws. Tests that
    /// expect an object to be absent therefore call GameObject.Find directly.
    /// </summary>
    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    /// <summary>
    /// Name of the clip last put on the sound object's AudioSource, which is how the tests tell
    /// which effect played. It throws while the clip is null.
    /// </summary>
    static string Sound() { return Get<AudioSource>("SoundManager").clip.name; }

    /// <summary>
    /// Picks a bun shape by button suffix, moves to the cutting board and cuts. The 3.1 s wait
    /// outlasts the 3.0 s after which the cutting test finds the frying panel shown.
    /// </summary>
    static string Fry(int shape)
    {
        return Level + "; tap Making_BTN" + shape + "; tap tab_TO_EAT; drag Knife Board; wait 3.1";
    }

    /// <summary>
    /// Runs the frying sequence in the order the frying test checks, ending with the stove switched
    /// off. The final 1.6 s is the delay the frying test measures before its next panel appears.
    /// </summary>
    static string Garnish(int shape)
    {
        return Fry(shape) + "; drag Oil Pan; wait 5; tap SoveBTN; drag chiken1 Pan; drag Spoon1 Pan; wait 2;"
            + " drag chiken2 Pan; drag Spoon2 Pan; tap SoveBTN; wait 1.6";
    }

    [Fact]
    public void MenuStartPlaysMusicAtFullVolumeAndAsksForAds()
    {
        Assert.Equal("showCPIcon", Get<CrossPromotion>("CrossPromotion").asked);
        Assert.Equal("showBannerAd", Get<AdsInappManager>("AdsInappManager").asked);
        // Volume is checked only after a round trip, because the level drops it to 0.2 and
        // returning with back restores it to 1.
        Play(Level + "; back; wait 0.2");
        Assert.Equal(1f, Get<AudioSource>("MusicManager").volume);
    }

    [Fact]
    public void PlayWaitsOutItsAnimationThenLoadsTheLevelQuietly()
    {
        var ads = Get<AdsInappManager>("AdsInappManager");
        var promotion = Get<CrossPromotion>("CrossPromotion");
        Play("tap PLAY");
        Assert.True(Get<Animation>("PLAY").IsPlaying("paly Animation"));
        Assert.Equal("buttonClip", Sound());
        // At 1 s the level is not loaded yet. By 1.2 s it has loaded, the menu's PLAY is gone,
        // music is down to 0.2 and both the banner and the promotion icon have been hidden.
        Play("wait 1");
        Assert.Null(GameObject.Find("MainGameManager"));
        Play("wait 0.2");
        Assert.Equal(0.2f, Get<AudioSource>("MusicManager").volume);
        Assert.Equal("hideBannerAd", ads.asked);
        Assert.Equal("hideCPIcon", promotion.asked);
        Assert.NotNull(GameObject.Find("MainGameManager"));
        Assert.Null(GameObject.Find("PLAY"));
    }

    [Fact]
    public void MenuExtrasPlayASoundAndAskTheAds()
    {
        var ads = Get<AdsInappManager>("AdsInappManager");
        foreach (var (button, request) in new[] { ("MORE", "showMoreApps"), ("Privacy_Policy", "ShowPrivacyPolicy"), ("Rate", "showRateUs") })
        {
            // All three buttons play the same clip, so without this reset a later iteration could
            // pass on the clip left by an earlier one.
            Get<AudioSource>("SoundManager").clip = null;
            Play("tap " + button);
            Assert.Equal(request, ads.asked);
            Assert.Equal("levelSlectionClip", Sound());
        }
    }

    [Fact]
    public void BackKeyOnTheMenuShowsTheQuitPopupAndAnInterstitial()
    {
        Play("back");
        Assert.NotNull(GameObject.Find("QuitPopup"));
        Assert.Equal("showInterstitialAd", Get<AdsInappManager>("AdsInappManager").asked);
    }

    [Fact]
    public void MusicLivesAcrossLoadsAndItsButtonsSwitchAndStepIt()
    {
        var music = Get<MusicManager>("MusicManager");
        var source = music.GetComponent<AudioSource>();
        // changeMusic runs on the menu before the level loads. The same MusicManager instance is
        // then found in the level and again back on the menu.
        Play("tap changeMusic; tap PLAY; wait 1.3");
        Assert.Same(music, Get<MusicManager>("MusicManager"));
        Play("back; wait 0.2");
        Assert.Same(music, Get<MusicManager>("MusicManager"));
        Assert.Equal("Song2", source.clip.name);
        Play("tap pauseMusic");
        Assert.False(source.enabled);
        // Songs advance in a cycle: Song1, Song2, Song3, then Song1 again.
        Play("tap resumeMusic; tap changeMusic");
        Assert.True(source.enabled);
        Assert.Equal("Song3", source.clip.name);
        Play("tap changeMusic");
        Assert.Equal("Song1", source.clip.name);
        // The reloaded menu's own copy is gone: with the first hidden, no music object is left.
        music.gameObject.SetActive(false);
        Assert.Null(GameObject.Find("MusicManager"));
    }

    [Fact]
    public void LevelShowsItsLoadingScreenForFourSeconds()
    {
        Play("tap PLAY; wait 1.3");
        var game = Get<MainGameManagerScript>("MainGameManager");
        Assert.True(game.LODING.activeSelf);
        // Board_BTN is tapped while the loading screen is still up, and 3.6 s later its panel
        // animation is checked not to be playing.
        Play("tap Board_BTN; wait 3.6");
        Assert.False(game.mainPanel.GetComponent<Animation>().IsPlaying("Blander_WorkAnimation"));
        Assert.False(game.start_gameplay.activeSelf);
        Play("wait 0.3");
        Assert.False(game.LODING.activeSelf);
        Assert.All(new[] { game.BG_gameplay, game.tablestart, game.start_gameplay, game.plate_start, game.BTNs_container },
            shown => Assert.True(shown.activeSelf));
    }

    [Fact]
    public void BunStepFollowsTheChosenShape()
    {
        Play(Level + "; tap Board_BTN");
        var game = Get<MainGameManagerScript>("MainGameManager");
        var panel = game.mainPanel.GetComponent<Animation>();
        Assert.True(panel.IsPlaying("Blander_WorkAnimation"));
        Play("wait 2.7");
        Assert.True(game.HAND[2].activeSelf && game.HAND[2].GetComponent<Animation>().IsPlaying("FlowBTNAnimation"));
        Play("tap PIPE_BTN");
        Assert.True(panel.IsPlaying("Ata_flow_Animation"));
        // The shape index is zero-based while the names are one-based: shape 1 sets b to 1 and
        // plays BurgerShape2Animation. The tray becomes draggable only between 1.1 s and 1.3 s
        // after the tap.
        Play("tap Making_BTN1; wait 1.1");
        Assert.Equal(1, game.b);
        Assert.True(panel.IsPlaying("BurgerShape2Animation"));
        Assert.Null(game.Tray.GetComponent<DragingScript>());
        Play("wait 0.2");
        Assert.NotNull(game.Tray.GetComponent<DragingScript>());
        Assert.True(game.HAND[0].GetComponent<Animation>().IsPlaying("TrayAnimation"));
        Play("tap Oven_Open_BTN");
        Assert.True(panel.IsPlaying("Oven_door_close2Animation"));
        // After both oven taps, only the bun matching the chosen shape carries a DragingScript.
        Play("tap Oven_Close_BTN");
        Assert.True(game.oven_open.activeSelf);
        Assert.False(game.oven_close.activeSelf);
        Assert.NotNull(game.BUN_Shape2.GetComponent<DragingScript>());
        Assert.Null(game.BUN_Shape1.GetComponent<DragingScript>());
    }

    [Fact]
    public void LevelOptionsPauseMuteEatReplayAndLeave()
    {
        Play(Level + "; tap PAUSE_BTN");
        var game = Get<MainGameManagerScript>("MainGameManager");
        var ads = Get<AdsInappManager>("AdsInappManager");
        var music = Get<AudioSource>("MusicManager");
        var image = game.sound_off_button.GetComponent<Image>();
        Assert.True(game.PausePanel.activeSelf);
        Play("tap Resume");
        Assert.False(game.PausePanel.activeSelf);
        // The first tap disables the music source and shows Music[0]. The second tap re-enables
        // the source and shows Music[1].
        Play("tap sound_off_button");
        Assert.False(music.enabled);
        Assert.Same(game.Music[0], image.sprite);
        Play("tap sound_off_button");
        Assert.True(music.enabled);
        Assert.Same(game.Music[1], image.sprite);
        Play("tap MORE");
        Assert.Equal("showMoreApps", ads.asked);
        Play("tap tab_TO_EAT");
        Assert.True(game.panel2.activeSelf);
        Assert.True(game.OPTIONBAR.GetComponent<Animation>().IsPlaying("optionEAT2Animation"));
        Play("wait 1");
        Assert.False(game.OPTIONBAR.activeSelf);
        Assert.Equal("showInterstitialAd", ads.asked);
        // Replay loads a fresh level, so a new MainGameManagerScript appears with its loading
        // screen up, while the music object carries over.
        Play("tap PAUSE_BTN; tap Replay; wait 0.1");
        var replayed = Get<MainGameManagerScript>("MainGameManager");
        Assert.NotSame(game, replayed);
        Assert.True(replayed.LODING.activeSelf);
        Assert.Same(music, Get<AudioSource>("MusicManager"));
        Play("wait 4; tap Replay_option; wait 0.1");
        Assert.NotSame(replayed, Get<MainGameManagerScript>("MainGameManager"));
        // HOME from the pause panel and back during gameplay each return to the menu.
        Play("wait 4; tap PAUSE_BTN; tap HOME");
        Assert.NotNull(GameObject.Find("MainMenu"));
        Play(Level + "; back");
        Assert.NotNull(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void CuttingShowsTheChosenBunCutWhenTheKnifeLeaves()
    {
        Play(Level + "; tap Making_BTN1; tap tab_TO_EAT");
        var cut = Get<CUTScript>("Board");
        Assert.True(cut.BUN2.activeSelf);
        Assert.False(cut.BUN1.activeSelf);
        Assert.False(cut.buncut2.activeSelf);
        // The knife drag swaps the whole bun for the cut of the chosen shape at once. FADE shows
        // at 2.5 s, and the frying panel replaces the cutting panel by 3.0 s.
        Play("drag Knife Board");
        Assert.True(cut.buncut2.activeSelf);
        Assert.False(cut.buncut1.activeSelf);
        Assert.False(cut.BUN2.activeSelf);
        Assert.Equal("knife_FUNClip", Sound());
        Play("wait 2.5");
        Assert.True(cut.FADE.activeSelf);
        Assert.False(cut.FRYMAIN.activeSelf);
        Play("wait 0.5");
        Assert.True(cut.FRYMAIN.activeSelf);
        Assert.False(cut.cutMAIN.activeSelf);
    }

    [Fact]
    public void FryingGoesOilStoveChickensSpoonsStoveOff()
    {
        Play(Fry(0) + "; drag Oil Pan");
        var pan = Get<ColliderForPanScript>("Pan");
        var stove = pan.Stove.transform.GetChild(0).GetComponent<Button>();
        Assert.True(pan.MAIN_PEnal.GetComponent<Animation>().IsPlaying("OILdropAnimation"));
        Play("wait 4.8");
        Assert.False(stove.interactable);
        // The stove stays locked after the oil until a chicken lands in the pan, here at x 20.
        Play("drag chiken1 Pan");
        Assert.Equal(20f, pan.chiken1.transform.position.x);
        Assert.True(stove.interactable);
        Play("tap SoveBTN");
        Assert.True(pan.GetComponent<Animation>().IsPlaying("fireAnimation"));
        Assert.True(pan.Stove.transform.GetChild(2).GetComponent<Image>().enabled);
        Assert.False(stove.interactable);
        // After this sequence chicken 1 sits at x 200 and chicken 2 still at x 40. One more drag
        // moves chicken 2 to 200, yet the stove stays locked until the second spoon has been
        // dragged.
        Play("drag chiken1 Pan; drag chiken2 Pan; drag Spoon1 Pan; wait 1.8; drag chiken2 Pan");
        Assert.Equal(200f, pan.chiken1.transform.position.x);
        Assert.Equal(40f, pan.chiken2.transform.position.x);
        Play("drag chiken2 Pan");
        Assert.Equal(200f, pan.chiken2.transform.position.x);
        Assert.False(stove.interactable);
        Play("drag Spoon2 Pan");
        Assert.True(stove.interactable);
        Play("tap SoveBTN");
        Assert.False(pan.GetComponent<Animation>().IsPlaying("fireAnimation"));
        Assert.All(pan.panthiings, thing => Assert.False(thing.activeSelf));
        Play("wait 1.6");
        Assert.True(pan.PREVIOUS_pANEL.activeSelf);
        Assert.False(pan.this_Panel.activeSelf);
    }

    [Fact]
    public void AssemblyAddsEachItemOnceAndTheShapesBunTop()
    {
        Play(Garnish(1));
        var garnish = Get<GarnishScript>("GarnishPanel");
        Assert.True(garnish.burgerlower2.activeSelf);
        Assert.False(garnish.burgerlower1.activeSelf);
        Assert.Same(garnish.Uper[1], garnish.panelUper.GetComponent<Image>().sprite);
        // Tapping the same button twice still adds one clone, and it is checked that buttons 3 and
        // 8 in the list end up disabled. Children of POS keep the order they were added in.
        Play("tap Prefeb_BTN3; tap Prefeb_BTN3; tap Prefeb_BTN11");
        Assert.Equal("prefeb3(Clone)", garnish.POS.transform.GetChild(0).name);
        Assert.Equal("prefeb12(Clone)", garnish.POS.transform.GetChild(1).name);
        Assert.False(garnish.BUTTONS[3].GetComponent<Button>().interactable);
        Assert.False(garnish.BUTTONS[8].GetComponent<Button>().interactable);
        // These two buttons remove the plate chickens and put draggable chicken clones in their
        // place.
        Play("tap Prefeb_BTN8; tap Prefeb_BTN9");
        Assert.Null(GameObject.Find("PlateChicken1"));
        Assert.Null(GameObject.Find("PlateChicken2"));
        var chicken = GameObject.Find("chken1 (1)(Clone)");
        Assert.NotNull(chicken.GetComponent<DragScript>());
        Play("tap Prefeb_BTN7");
        Assert.NotNull(GameObject.Find("prefeb8(Clone)"));
        Assert.Null(GameObject.Find("prefeb7(Clone)"));
        // 2.5 s after the last item, the panel leaves and both chicken clones lose their
        // DragScript, so they can no longer be moved.
        Play("wait 2.5");
        Assert.True(garnish.PANEL1.GetComponent<Animation>().IsPlaying("PanelGoneAnimation"));
        Assert.Null(chicken.GetComponent<DragScript>());
        Assert.Null(GameObject.Find("Chken2 (1)(Clone)").GetComponent<DragScript>());
    }

    [Fact]
    public void GarnishesAddUpDrinksReplaceEachOtherAndTapToEatFollowsTheFourth()
    {
        // Garnish6 replaces Garnish5 instead of adding to it, and the fourth choice is what shows
        // TaptoEat. Of the seven things, only 0, 1 and 6 end up active.
        Play(Garnish(0) + "; tap Garnish0; tap Garnish1; tap Garnish5");
        var garnish = Get<GarnishScript>("GarnishPanel");
        Assert.False(garnish.TaptoEat.activeSelf);
        Play("tap Garnish6");
        Assert.True(garnish.TaptoEat.activeSelf);
        Assert.Equal(new[] { true, true, false, false, false, false, true }, garnish.GarnishThings.Select(thing => thing.activeSelf));
    }

    [Fact]
    public void EatingLeavesBitesOnlyInEatModeAndSipsLowerTheDrink()
    {
        Play(Garnish(0) + "; tap Garnish0; tap Garnish1; tap Garnish2; tap Garnish5; touch 10 20");
        var garnish = Get<GarnishScript>("GarnishPanel");
        var bites = garnish.BITEPOS.transform;
        // A touch before TaptoEat leaves no bite, so reading child 0 throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => bites.GetChild(0));
        Play("tap TaptoEat; touch 10 20");
        Assert.True(garnish.PANEL2.GetComponent<Animation>().IsPlaying("PanelGoneAnimation"));
        // The bite is placed at the touch point, so its y comes out as the touched 20.
        Assert.Equal("BITE(Clone)", bites.GetChild(0).name);
        Assert.Equal(20f, bites.GetChild(0).position.y);
        Assert.Equal("EAT_biteClip", Sound());
        // Tapping TaptoEat a second time brings the panel back and ends eat mode, so the touch at
        // 30 40 adds no bite.
        Play("tap TaptoEat; touch 30 40");
        Assert.True(garnish.PANEL2.GetComponent<Animation>().IsPlaying("PanelAnimation"));
        Assert.Throws<ArgumentOutOfRangeException>(() => bites.GetChild(1));
        var fill = garnish.GarnishThings[5].transform.GetChild(0).GetComponent<Image>();
        // Each sip lowers the fill by 0.1, so two sips leave 0.8, which means the fill starts at
        // 1.0.
        Play("tap Gless_gone; tap Gless_gone");
        Assert.Equal(0.8, fill.fillAmount, 3);
        // A topping chosen after the drink leaves the sip on the drink.
        Play("tap Garnish3; tap Gless_gone");
        Assert.Equal(0.7, fill.fillAmount, 3);
    }

    [Fact]
    public void DraggingFollowsThePointerAndDragingScriptPutsItBack()
    {
        // The clone's name is quoted because it contains spaces.
        Play(Garnish(0) + "; drag Tray Oven; tap Prefeb_BTN9; tap Prefeb_BTN8; drag \"chken1 (1)(Clone)\" BITEPOS");
        // The tray is back at x 100 after being dragged onto the oven. The dragged chicken clone
        // ends at x 0, while the untouched clone stays at 200.
        Assert.Equal(100f, GameObject.Find("Tray").transform.position.x);
        Assert.Equal(0f, GameObject.Find("chken1 (1)(Clone)").transform.position.x);
        Assert.Equal(200f, GameObject.Find("Chken2 (1)(Clone)").transform.position.x);
        Assert.Null(GameObject.Find("PlateChicken1"));
        Assert.Null(GameObject.Find("PlateChicken2"));
    }

    [Fact]
    public void SoundManagerPlaysEachEffectItIsAskedFor()
    {
        var sounds = Get<SoundManager>("SoundManager");
        foreach (var effect in new[] { "button", "levelSlection", "JUICER_sound", "SODA_coillider", "chamcha_COl", "fire", "knife_FUN", "EAT_bite", "JuiceDrink" })
        {
            // GetMethod with only a name finds public methods. An effect name that matches none
            // returns null, and the Invoke call then throws.
            typeof(SoundManager).GetMethod(effect).Invoke(sounds, null);
            Assert.Equal(effect + "Clip", Sound());
        }
    }
}
