// The start: does Unity's part for the game. It registers the three scenes, each built with just
// the objects and inspector values the scripts look up, loads scene 0, runs the frames and hands
// the player's commands from standard input to the scripts:
//   click NAME | key Escape | wait SECONDS | send NAME METHOD [OTHER]
// Buttons are named after the handler they call.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Step = 0.02f;

    public static void Main()
    {
        // PlayerPrefs are read before any scene is built, so the first scene's scripts already see
        // the saved values in their Awake and Start.
        PlayerPrefs.Load("playerprefs.txt");
        Start();
        string line;
        // The loop ends when a script calls Application.Quit, which sets Engine.quit, or when
        // input runs out. Prefs reach the file only after the loop, so a process killed mid-game
        // loses whatever it changed.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        // Builders are keyed by level number. Application.LoadLevel and LoadLevelAsync reach them
        // through Engine.LoadLevel, so a level without an entry here throws KeyNotFoundException
        // inside the frame that tries to load it.
        Engine.scenes[0] = MainMenu;
        Engine.scenes[1] = LevelSelectionScene;
        Engine.scenes[2] = Gameplay;
        Engine.LoadLevel(0);
    }

    public static void Command(string line)
    {
        // RemoveEmptyEntries drops empty words, so doubled spaces do no harm. An empty line yields
        // no words, so words[0] throws and the usage line below is printed.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(words[1]);
                    break;
                case "key":
                    // The key lasts one frame only, because Engine.Frame resets it to None at the
                    // end of the frame. Input.GetKeyDown therefore sees it once. Enum.Parse is
                    // case-sensitive, and an unknown name throws and ends in the usage line.
                    Engine.key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                    Engine.Frame(Step);
                    break;
                case "wait":
                    // Frames = round(seconds / 0.02). For example, "wait 0.4" runs 20 frames and
                    // "wait 0.22" runs 11. A zero or negative wait runs none. InvariantCulture
                    // makes the dot the decimal mark whatever the machine's locale. Frames still
                    // run when timeScale is 0, but scaled time does not advance.
                    for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Step); i > 0; i--)
                    {
                        Engine.Frame(Step);
                    }
                    break;
                case "send":
                    // The optional fourth word names the object whose Collider is passed, as a
                    // physics trigger would pass it; without it the method gets null. An inactive
                    // or unknown name makes Find return null, and the resulting exception ends in
                    // the usage line.
                    GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? GameObject.Find(words[3]).GetComponent<Collider>() : null);
                    break;
                default:
                    throw new ArgumentException();
            }
        }
        catch (Exception)
        {
            // Only mistakes in the command itself arrive here. Exceptions thrown inside scripts
            // are caught by Engine.Call and printed as errors.
            Console.WriteLine("commands: click NAME, key Escape, wait SECONDS, send NAME METHOD [OTHER]");
        }
    }

    /// <summary>
    /// A click reaches only a button that is shown and enabled.
    /// </summary>
    static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        // GameObject.Find sees only objects active in the hierarchy. A button inside a hidden
        // dialogue is therefore refused just like a missing name.
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null || !button.enabled)
        {
            Console.WriteLine("click " + name + " refused");
            return;
        }
        // The click goes through Engine.Call, so a handler that throws prints an error and the
        // next command still runs.
        Engine.Call(button.onClick);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent is set before SetActive because activeInHierarchy reads the parent chain.
        // Objects built during a scene load are not woken here; Engine.LoadLevel wakes the active
        // ones once the builder returns.
        go.transform.parent = parent == null ? null : parent.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject Button(string name, Action onClick, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        // The Image lets scripts colour the button; onClick is the handler the test wiring stands
        // in for.
        go.AddComponent<Button>().onClick = onClick;
        return go;
    }

    static void Sounds(params string[] names)
    {
        foreach (string name in names)
        {
            Make(name).AddComponent<AudioSource>();
        }
    }

    static List<GameObject> Several(string name, int count, GameObject parent = null)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 1; i <= count; i++)
        {
            // Numbering starts at 1 and every object starts hidden; for example, Several("Level",
            // 6) gives Level1 to Level6.
            list.Add(Make(name + i, parent, false));
        }
        return list;
    }

    static void MainMenu()
    {
        ConsoliAds.Instance.supportEmail = "feedback@examplegames.example";
        Sounds("ClickSfx");
        Make("LockInApps").AddComponent<LockInApps>();
        MainMenuBtns menu = Make("MainMenuBtns").AddComponent<MainMenuBtns>();
        // While the dialogue is hidden, its child buttons cannot be clicked, because Find skips
        // them.
        menu.RateUsDialouge = Make("RateUsDialouge", null, false);
        Button("RateUsYes", menu.RateUsYes, menu.RateUsDialouge);
        Button("RateUsNo", menu.RateUsNo, menu.RateUsDialouge);
        Button("RateUsLater", menu.RateUsLater, menu.RateUsDialouge);
        menu.ExitDialouge = Make("ExitDialouge", null, false);
        Button("ExitYes", menu.ExitYes, menu.ExitDialouge);
        Button("ExitNo", menu.ExitNo, menu.ExitDialouge);
        menu.HelpDialouge = Make("HelpDialouge", null, false);
        // The help dialogue is closed by this wiring itself, after the script's handler has run.
        Button("CrossHelp", () => { menu.CrossHelp(); menu.HelpDialouge.SetActive(false); }, menu.HelpDialouge);
        Button("PlayBtn", menu.PlayBtn);
        Button("GoForHunt", menu.GoForHunt);
        Button("FreeGlide", menu.FreeGlide);
        Button("MoreFun", menu.MoreFun);
        Button("RateUs", menu.RateUs);
        Button("Help", menu.Help);
        Button("ShowExit", menu.ShowExit);
        Button("Remove_Ads", menu.Remove_Ads);
    }

    static void LevelSelectionScene()
    {
        Sounds("ClickSfx", "StartMissionClick");
        LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
        selection.normalColor = new Color(1, 1, 1);
        selection.pressedColor = new Color(1, 0.8f, 0);
        selection.LvlBtns = new List<GameObject>();
        selection.Locks = new List<GameObject>();
        for (int i = 1; i <= 6; i++)
        {
            // Each lambda gets its own copy. If it captured i, every button would call Level(7),
            // the value i has once the loop ends.
            int level = i;
            GameObject button = Button(i.ToString(), () => selection.Level(level));
            button.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            // Only level 1 starts clickable; buttons 2 to 6 also get a Lock child.
            button.GetComponent<Button>().enabled = i == 1;
            selection.LvlBtns.Add(button);
            if (i > 1)
            {
                selection.Locks.Add(Make("Lock" + i, button));
            }
        }
        selection.InfoImages = Several("InfoImage", 6);
        selection.loading = Make("loading", null, false);
        // The loading panel holds four hidden bars, Bar1 to Bar4, for LoadingBar to work through.
        selection.loading.AddComponent<LoadingBar>().Bars = Several("Bar", 4, selection.loading);
        Button("Next", selection.Next);
        Button("Back", selection.Back);
        RateUsController rate = Make("RateUsController").AddComponent<RateUsController>();
        rate.RateUsDialouge = Make("RateUsDialouge", null, false);
        Button("RateUsYes", rate.RateUsYes, rate.RateUsDialouge);
        Button("RateUsNo", rate.RateUsNo, rate.RateUsDialouge);
        Button("RateUsLater", rate.RateUsLater, rate.RateUsDialouge);
        // This button has no script handler; it only shows the dialogue.
        Button("RateUs", () => rate.RateUsDialouge.SetActive(true));
    }

    /// <summary>
    /// The win menus get a Next button; pause and failed menus get only Replay and Main.
    /// </summary>
    static GameObject Menu(string name, GameController game, bool next)
    {
        GameObject menu = Make(name, null, false);
        if (next)
        {
            Button("BtnNext", game.BtnNext, menu);
        }
        Button("BtnReplay", game.BtnReplay, menu);
        Button("BtnMain", game.BtnMain, menu);
        return menu;
    }

    static void Gameplay()
    {
        Sounds("ClickSfx", "Bg", "LvlComSfx", "LvlFailSfx");
        GameObject car = Make("Car");
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<Collider>();
        car.tag = "Player";
        Make("All Audio Sources", car).AddComponent<AudioSource>();
        Make("RCCCarCamera").AddComponent<RCCCarCamera>();
        Make("MiniMap").AddComponent<bl_MiniMap>();
        // Level i starts at (100i, 0, 40i); for example, Level2Pos is (200, 0, 80), where the
        // gameplay test expects the car.
        for (int i = 1; i <= 6; i++)
        {
            Make("Level" + i + "Pos").transform.position = new Vector3(100 * i, 0, 40 * i);
        }

        GameController game = Make("GameController").AddComponent<GameController>();
        game.Levels = Several("Level", 6);
        game.infoBack = Make("infoBack", null, false);
        game.infoList = Several("LevelInfo", 6, game.infoBack);
        Button("BtnInfoOK", game.BtnInfoOK, game.infoBack);
        game.PauseMenu = Menu("PauseMenu", game, false);
        Button("BtnResume", game.BtnResume, game.PauseMenu);
        game.WinMenu = Menu("WinMenu", game, true);
        game.WinMenu1 = Menu("WinMenu1", game, true);
        game.FailedMenu = Menu("FailedMenu", game, false);
        Button("RotateCam", game.RotateCam);

        InfoManager info = Make("InfoManager").AddComponent<InfoManager>();
        info.InfoBg = Make("InfoBg", null, false);
        info.infos = Several("Info", 6, info.InfoBg);
        Button("hideInfo", info.hideInfo, info.InfoBg);
        info.MiniMapCircle = Make("MiniMapCircle");
        info.MiniMapCircle.AddComponent<Canvas>();
        info.RCCCanvas = Make("RCCCanvas");
        info.RCCCanvas.AddComponent<Canvas>();
        info.BtnPause = Button("BtnPause", game.BtnPause);
        info.BtnInfo = Button("BtnInfo", game.showInfo);
        info.HealthBar = Make("HealthBar");
        info.TimeBar = Make("TimeBar");

        // Entry i-1 belongs to level i. For example, level 3 needs 2 Killed messages in the tests
        // and level 6 needs 4.
        Make("LevelObjectives").AddComponent<LevelObjectives>().levelObjectives = new List<int> { 1, 2, 2, 3, 3, 4 };
        TimeManager time = Make("TimeManager").AddComponent<TimeManager>();
        // Seconds allowed per level, indexed like the objectives; level 1 gets 60, the limit the
        // countdown test runs out.
        time.levelTime = new List<int> { 60, 70, 80, 90, 100, 120 };
        time.timeBar = info.TimeBar.AddComponent<Slider>();
        Make("TutManager").AddComponent<TutManager>().tut = Several("Tut", 3);
        Make("SpawnPointManager").AddComponent<SpawnPointManager>();

        GameObject target = Make("Target");
        // The arrow sits at the origin and the target lies along +x, so the arrow should turn 90
        // degrees about y.
        target.transform.position = new Vector3(30, 0, 0);
        Make("DirectionalArrow").AddComponent<DirectionalArrow>().lookAt = target;
        GameObject trigger = Make("MovingCarsCollider");
        trigger.AddComponent<MovingCarsCollider>();
        trigger.AddComponent<Collider>();
        GameObject traffic = Make("TrafficCar");
        traffic.AddComponent<Collider>();
        // TrafficCar is the OTHER a "send MovingCarsCollider OnTriggerStay" command passes; its
        // tag decides whether the trigger logs.
        traffic.tag = "Car";
    }
}
