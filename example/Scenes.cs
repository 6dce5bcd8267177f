// The host's two scenes, which Unity's editor would hold: what the scripts find by name and what their
// public fields need. Art and sounds are blank placeholders; an animation is its name. A button is named
// after the method it calls and sits under the panel it belongs to.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder fills an empty scene: Engine calls it after removing every root object not kept, so
/// all fields are wired to fresh objects on each load.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        // Each scene builds its own SoundManager and AdsInappManager, since a load removes the
        // previous scene's unless they are kept.
        Managers();
        var menu = New("MainMenu").AddComponent<MainMenuScript>();
        menu.PLAY = Tapped("PLAY", menu.gameObject, menu.PLay_BTN);
        menu.PLAY.AddComponent<Animation>();
        Tapped("MORE", menu.gameObject, menu.MORE);
        Tapped("Privacy_Policy", menu.gameObject, menu.Privacy_Policy);
        Tapped("Rate", menu.gameObject, menu.Rate);
        var music = New("MusicManager").AddComponent<MusicManager>();
        music.songs = new[] { new AudioClip("Song1"), new AudioClip("Song2"), new AudioClip("Song3") };
        music.gameObject.AddComponent<AudioSource>().clip = music.songs[0];
        // The buttons reach the music object that lives on, not this scene's copy, which a reloaded menu removes.
        Tapped("pauseMusic", menu.gameObject, () => Music().pauseMusic());
        Tapped("resumeMusic", menu.gameObject, () => Music().resumeMusic());
        Tapped("changeMusic", menu.gameObject, () => Music().changeMusic());
        New("CrossPromotion").AddComponent<CrossPromotion>();
        var popups = New("PopupCanvas").AddComponent<PopUpManager>();
        popups.quitPopup = New("QuitPopup", popups.gameObject, false);
    }

    public static void Level()
    {
        Managers();
        var game = New("MainGameManager").AddComponent<MainGameManagerScript>();
        var ui = game.gameObject;
        // Of the objects under MainGameManager, LODING, mainPanel, HAND1, HAND2, oven_close and
        // OPTIONBAR start shown; every other one starts hidden.
        game.LODING = New("LODING", ui);
        game.BG_gameplay = New("BG_gameplay", ui, false);
        game.tablestart = New("tablestart", ui, false);
        game.plate_start = New("plate_start", ui, false);
        game.start_gameplay = New("start_gameplay", ui, false);
        game.BTNs_container = New("BTNs_container", ui, false);
        game.mainPanel = Animated("mainPanel", ui);
        game.HAND = Hands("HAND", ui, false, true, true);
        game.oven_close = New("oven_close", ui);
        game.oven_open = New("oven_open", ui, false);
        // Tray and Oven count as hidden until tablestart is shown; their x is the position
        // Engine.Drag passes when something is dropped on them.
        game.Tray = New("Tray", game.tablestart, x: 100);
        New("Oven", game.tablestart, x: 300);
        game.BUN_Shape1 = New("BUN_Shape1", game.oven_open, x: 300);
        game.BUN_Shape2 = New("BUN_Shape2", game.oven_open, x: 300);
        New("Plate", game.plate_start, x: 500);
        var start = game.start_gameplay;
        // Engine.Tap refuses these buttons while start_gameplay is hidden, though their own flags
        // say shown.
        Tapped("Board_BTN", start, game.Board_BTN);
        Tapped("PIPE_BTN", start, game.PIPE_BTN);
        Tapped("Making_BTN0", start, () => game.Making_BTN(0));
        Tapped("Making_BTN1", start, () => game.Making_BTN(1));
        Tapped("Oven_Open_BTN", start, game.Oven_Open_BTN);
        Tapped("Oven_Close_BTN", start, game.Oven_Close_BTN);
        Tapped("tab_TO_EAT", start, game.tab_TO_EAT);
        Tapped("PAUSE_BTN", game.BTNs_container, game.PAUSE_BTN);
        game.sound_off_button = Tapped("sound_off_button", game.BTNs_container, game.sound_off);
        game.Music = new[] { new Sprite("MusicOff"), new Sprite("MusicOn") };
        game.sound_off_button.AddComponent<Image>().sprite = game.Music[1];
        Tapped("MORE", game.BTNs_container, game.MORE);
        Tapped("Menu", game.BTNs_container, game.Menu);
        game.PausePanel = New("PausePanel", ui, false);
        Tapped("Resume", game.PausePanel, game.Resume);
        Tapped("HOME", game.PausePanel, game.HOME);
        Tapped("Replay", game.PausePanel, game.Replay);
        game.OPTIONBAR = Animated("OPTIONBAR", ui);
        Tapped("Replay_option", game.OPTIONBAR, game.Replay_option);
        game.panel2 = New("panel2", ui, false);
        // Under panel2, FADE, FriedPlate and cutMAIN start shown and FRYMAIN and GarnishPanel
        // hidden, so only cutMAIN of the three step panels is visible once panel2 is.
        var fade = New("FADE", game.panel2);
        var friedPlate = New("FriedPlate", game.panel2);
        var cutPanel = New("cutMAIN", game.panel2);
        var fryPanel = New("FRYMAIN", game.panel2, false);
        var garnishPanel = New("GarnishPanel", game.panel2, false);

        var cut = New("Board", cutPanel, x: 200).AddComponent<CUTScript>();
        // Board and Knife each carry a Collider2D; Engine.Drag sends trigger messages only when
        // both sides have an enabled one.
        cut.gameObject.AddComponent<Collider2D>();
        Thing<Collider2D>("Knife", cutPanel, "Untagged", 0, true);
        cut.BUN1 = New("BUN1", cutPanel, false);
        cut.BUN2 = New("BUN2", cutPanel, false);
        cut.BUNHALF1 = New("BUNHALF1", cutPanel, false);
        cut.BUNHALF2 = New("BUNHALF2", cutPanel, false);
        cut.buncut1 = New("buncut1", cutPanel, false);
        cut.buncut2 = New("buncut2", cutPanel, false);
        cut.cutMAIN = cutPanel;
        cut.FRYMAIN = fryPanel;
        cut.FADE = fade;
        cut.FriedPlate = friedPlate;
        cut.HAND = Hands("CutHAND", cutPanel, false, true);

        var pan = New("Pan", fryPanel, x: 200).AddComponent<ColliderForPanScript>();
        pan.gameObject.AddComponent<Collider2D>();
        pan.gameObject.AddComponent<Animation>();
        pan.MAIN_PEnal = Animated("MAIN_PEnal", fryPanel);
        var oil = Thing<Collider2D>("Oil", fryPanel, "OIL", 0, true);
        // Each fry item has its own tag, which a trigger receiver reads through the collider it is
        // passed, and its own x from 20 to 80.
        pan.chiken1 = Thing<Collider2D>("chiken1", fryPanel, "Chick1", 20, false);
        pan.chiken2 = Thing<Collider2D>("chiken2", fryPanel, "Chick2", 40, false);
        Thing<CircleCollider2D>("Spoon1", fryPanel, "Chamcha1", 60, true);
        Thing<CircleCollider2D>("Spoon2", fryPanel, "Chamcha2", 80, true);
        pan.Stove = New("Stove", fryPanel);
        // SoveBTN starts locked: a tap prints that it cannot be tapped until interactable is set
        // back to true.
        Tapped("SoveBTN", pan.Stove, pan.SoveBTN).GetComponent<Button>().interactable = false;
        New("StoveOff", pan.Stove).AddComponent<Image>();
        New("StoveOn", pan.Stove).AddComponent<Image>().enabled = false;
        pan.panthiings = new[] { oil, pan.chiken1, pan.chiken2 };
        pan.FriedPlate = friedPlate;
        pan.FADE = fade;
        pan.this_Panel = fryPanel;
        pan.PREVIOUS_pANEL = garnishPanel;
        pan.HAND = Hands("FryHAND", fryPanel, false, true, false);

        var garnish = garnishPanel.AddComponent<GarnishScript>();
        garnishPanel.AddComponent<Animation>();
        // Prefabs is hidden while its children keep their own flags shown, so the originals stay
        // off screen, yet an Instantiate copy becomes a root with the same shown flag and appears.
        var prefabs = New("Prefabs", garnishPanel, false);
        // Fourteen objects, prefeb0 to prefeb13, except that index 9 is "chken1 (1)" and index 10
        // "Chken2 (1)", the only two given a DragScript.
        garnish.prefeb = Enumerable.Range(0, 14)
            .Select(i => New(i == 9 ? "chken1 (1)" : i == 10 ? "Chken2 (1)" : "prefeb" + i, prefabs)).ToArray();
        garnish.prefeb[9].AddComponent<DragScript>();
        garnish.prefeb[10].AddComponent<DragScript>();
        garnish.BITE = New("BITE", prefabs);
        garnish.PANEL1 = Animated("PANEL1", garnishPanel);
        // Thirteen buttons, Prefeb_BTN0 to Prefeb_BTN12; each lambda gets its own a from Select,
        // so Prefeb_BTN5 calls Prefeb_BTN(5).
        var adds = Enumerable.Range(0, 13)
            .Select(a => Tapped("Prefeb_BTN" + a, garnish.PANEL1, () => garnish.Prefeb_BTN(a))).ToArray();
        // BUTTONS keeps ten of them, indexes 0 to 6 and 10 to 12, so BUTTONS[7] is Prefeb_BTN10.
        garnish.BUTTONS = adds.Where((button, a) => a <= 6 || a >= 10).ToArray();
        garnish.PANEL2 = Animated("PANEL2", garnishPanel);
        for (int i = 0; i < 7; i++)
        {
            // The copy is needed because all the lambdas would share the loop variable i, and each
            // Garnish button would then call Garnish(7).
            int a = i;
            Tapped("Garnish" + a, garnish.PANEL2, () => garnish.Garnish(a));
        }
        Tapped("Gless_gone", garnish.PANEL2, garnish.Gless_gone);
        garnish.GarnishThings = Enumerable.Range(0, 7).Select(i => New("GarnishThing" + i, garnishPanel, false)).ToArray();
        // Only GarnishThing5 and GarnishThing6 get a child, GarnishThing5Fill and
        // GarnishThing6Fill, carrying an Image.
        foreach (var drink in garnish.GarnishThings.Skip(5)) New(drink.name + "Fill", drink).AddComponent<Image>();
        garnish.TaptoEat = Tapped("TaptoEat", garnishPanel, garnish.Tap_to_Eat_BTN, false);
        garnish.platefriedChick = New("platefriedChick", garnishPanel);
        New("PlateChicken1", garnish.platefriedChick);
        New("PlateChicken2", garnish.platefriedChick);
        garnish.burgerlower1 = New("burgerlower1", garnishPanel, false);
        garnish.burgerlower2 = New("burgerlower2", garnishPanel, false);
        garnish.panelUper = New("panelUper", garnishPanel);
        garnish.panelUper.AddComponent<Image>();
        garnish.Uper = new[] { new Sprite("Uper1"), new Sprite("Uper2") };
        garnish.POS = New("POS", garnishPanel, x: 200);
        garnish.BITEPOS = New("BITEPOS", garnishPanel);
        garnish.fade = fade;
        garnish.HAND = Hands("GarnishHAND", garnishPanel, false, true, false);
    }

    static void Managers()
    {
        var sounds = New("SoundManager").AddComponent<SoundManager>();
        sounds.gameObject.AddComponent<AudioSource>();
        // Every public field of SoundManager, which are the nine clips, gets a clip named after
        // the field, such as buttonClip.
        foreach (var clip in typeof(SoundManager).GetFields()) clip.SetValue(sounds, new AudioClip(clip.Name));
        New("AdsInappManager").AddComponent<AdsInappManager>();
    }

    static MusicManager Music()
    {
        // Find returns only an object shown in the hierarchy; with none shown it gives null,
        // GetComponent then throws, and Engine.Tap prints the exception.
        return GameObject.Find("MusicManager").GetComponent<MusicManager>();
    }

    /// <summary>
    /// New makes a root object, moves it under parent when that is neither null nor destroyed,
    /// places it at (x, 0) and sets only its own active flag; a hidden parent hides the subtree
    /// without touching the children's flags.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool shown = true, float x = 0)
    {
        var go = new GameObject(name);
        if (parent) go.transform.SetParent(parent.transform, false);
        go.transform.position = new Vector3(x, 0, 0);
        go.SetActive(shown);
        return go;
    }

    static GameObject Tapped(string name, GameObject parent, Action onClick, bool shown = true)
    {
        var go = New(name, parent, shown);
        go.AddComponent<Button>().onClick = onClick;
        return go;
    }

    static GameObject Animated(string name, GameObject parent, bool shown = true)
    {
        var go = New(name, parent, shown);
        go.AddComponent<Animation>();
        return go;
    }

    static GameObject[] Hands(string name, GameObject parent, params bool[] shown)
    {
        // One Animated object per flag, named by index: Hands("HAND", ui, false, true, true) gives
        // HAND0 hidden and HAND1 and HAND2 shown.
        return shown.Select((s, i) => Animated(name + i, parent, s)).ToArray();
    }

    static GameObject Thing<TCollider>(string name, GameObject parent, string tag, float x, bool dragged)
        where TCollider : Collider2D, new()
    {
        var go = New(name, parent, true, x);
        go.tag = tag;
        go.AddComponent<TCollider>();
        if (dragged) go.AddComponent<DragingScript>();
        return go;
    }
}
