// The console host: it plays Unity's part for the race game. It builds scenes 0 to 6 in code, loads
// scene 0, then reads the player's commands one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Program
{
    /// <summary>Each button's OnClick target: the object whose handler of the button's name runs.</summary>
    static readonly Dictionary<GameObject, GameObject> targets = new Dictionary<GameObject, GameObject>();

    public static void Main(string[] args)
    {
        // Load builds scene 0's objects right away, but their behaviours get Awake and Start only
        // in the first Engine.Frame, which the first command runs.
        Load(0);
        // A file path as the first argument replays a script of commands; with no argument the
        // commands come from standard input.
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        // Engine.quit is checked before each read, so once Application.Quit runs during a frame,
        // no further line is read.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            string output = Do(line);
            // An empty result means nothing to report, so wait, key, drive and the other
            // successful commands print nothing.
            if (output != "") Console.WriteLine(output);
        }
    }

    /// <summary>Registers the scenes and loads one.</summary>
    public static void Load(int scene)
    {
        // The builders are re-registered on each Load: index 0 is loading, 1 is the menu, and 2 to
        // 6 are race levels 1 to 5. For example, "level 3" is builders[4].
        SceneManager.builders[0] = Loading;
        SceneManager.builders[1] = Menu;
        for (int level = 1; level <= 5; level++)
        {
            // The copy gives each lambda its own level. A for loop has one shared variable, which
            // ends at 6, so without the copy every race would build as Race(6) and get no Level
            // component.
            int n = level;
            SceneManager.builders[level + 1] = () => Race(n);
        }
        // Engine.Load destroys the old scene's root objects and clears its coroutines and timers
        // before building. An index with no builder only logs an error and keeps the current
        // scene.
        Engine.Load(scene);
    }

    /// <summary>Runs one command; returns what the player is told.</summary>
    public static string Do(string command)
    {
        // Empty entries are dropped, so extra spaces don't matter; any word after the second is
        // ignored.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        // Find returns only active objects with these names, and here only Race makes them, so
        // both are null in the loading and menu scenes.
        GameObject player = GameObject.Find("Player"), opponent = GameObject.Find("Opponent");
        switch (words.FirstOrDefault())
        {
            // A blank line has no first word, so it returns at once without running a frame.
            case null:
                return "";
            case "wait":
                // Runs round(N × 60) frames of 1/60 s each. For example, "wait 2.5" gives 150
                // frames, which is 2.5 s of game time at timeScale 1, and "wait 0" runs none. Wait
                // returns here and skips the trailing frame.
                for (int i = 0; i < Math.Round(Number(arg) * 60); i++) Engine.Frame(1f / 60f);
                return "";
            case "key":
                // The key stays in Engine.keys until the end of the frame run below, so GetKeyDown
                // sees it during that one frame only. The name must match a KeyCode member
                // exactly.
                Engine.Press(Enum.Parse<KeyCode>(arg));
                break;
            case "click":
                // Several panels share button names such as Restart and Menu. Only an active one
                // qualifies; if several are active, the first made wins.
                var button = Engine.objects.FirstOrDefault(o => o.name == arg && o.activeInHierarchy && o.GetComponent<Button>());
                if (button == null) return "no button " + arg;
                if (!button.GetComponent<Button>().interactable) return arg + " is not interactable";
                // The method with the button's name runs on every behaviour of the registered
                // target. For example, "click play" calls play on the Manager object's behaviours.
                targets[button].SendMessage(arg);
                break;
            case "drive":
                // The argument is km/h, and dividing by 3.6 gives m/s along the car's facing. For
                // example, "drive 72" sets 20 m/s, which the RCCCarControllerV2 stub reads back as
                // 72 and caps at maxspeed.
                player.GetComponent<Rigidbody>().velocity = player.transform.forward * (Number(arg) / 3.6f);
                break;
            case "pass":
                // Triggers are matched by tag, not name: "pass complete" finds finish and "pass
                // aaa" finds stoptrigger. The opponent's Force tag has no Collider, so "pass
                // Force" answers "no trigger".
                var trigger = Engine.objects.FirstOrDefault(o => o.tag == arg && o.activeInHierarchy && o.GetComponent<Collider>());
                if (trigger == null) return "no trigger " + arg;
                // The player's behaviours receive the trigger's Collider, as if the car had driven
                // into it.
                player.SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());
                break;
            case "ailap":
                // The stub AI has no route-following, so its laps are only counted here.
                opponent.GetComponent<RCCAICarController>().lap++;
                break;
            case "hit":
                opponent.GetComponent<Rigidbody>().velocity = opponent.transform.forward * (Number(arg) / 3.6f);
                // This extra frame lets the opponent's Update turn the new velocity into its speed
                // before the player's behaviours get the collision. The frame below then runs a
                // second one.
                Engine.Frame(1f / 60f);
                player.SendMessage("OnCollisionEnter", new Collision(opponent));
                break;
            case "look":
                // Look runs no frame, so it can be used between commands without advancing game
                // time.
                return Look();
            default:
                // An unrecognised command also runs no frame.
                return "unknown command " + command;
        }
        // Each remaining command runs one 1/60 s frame, so its effect, and any scene load it
        // requested, is done before the next command.
        Engine.Frame(1f / 60f);
        return "";
    }

    /// <summary>
    /// The invariant culture makes "2.5" parse the same in every locale. Empty or malformed text
    /// throws FormatException out of Do.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static string Look()
    {
        var s = new StringBuilder($"scene {Application.loadedLevel}, timeScale {Time.timeScale}, volume {AudioListener.volume}, pause {AudioListener.pause}");
        // Active objects are listed in creation order. The slider uses at most two decimals, so
        // 0.5 prints "0.5" and 1/3 prints "0.33".
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            s.Append("\n  " + o.name);
            if (o.GetComponent<Text>()) s.Append($" text \"{o.GetComponent<Text>().text}\"");
            if (o.GetComponent<Slider>()) s.Append(" slider " + o.GetComponent<Slider>().value.ToString("0.##", CultureInfo.InvariantCulture));
            if (o.GetComponent<Button>()) s.Append(o.GetComponent<Button>().interactable ? " button" : " button (locked)");
            // When no sprite is set, the line ends in "image " with no name.
            if (o.GetComponent<Image>()) s.Append(" image " + o.GetComponent<Image>().sprite?.name);
        }
        return s.ToString();
    }

    /// <summary>Sets a field, serialized or public, as a scene file would.</summary>
    public static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        // Behaviours are not awake yet, so deactivating a new object sends no OnDisable. Awake
        // waits until a frame finds the object active in the hierarchy.
        o.SetActive(active);
        return o;
    }

    static GameObject Tap(string name, GameObject parent, GameObject target, bool interactable = true)
    {
        var o = Make(name, parent);
        // A button made with interactable false makes click answer "is not interactable" instead
        // of sending the message.
        o.AddComponent<Button>().interactable = interactable;
        targets[o] = target;
        return o;
    }

    static void Loading()
    {
        targets.Clear();
        var screen = Make("loading").AddComponent<loading>();
        screen.myslider = Make("slider").AddComponent<Slider>();
        screen.mytext = Make("percent").AddComponent<Text>();
    }

    static void Menu()
    {
        targets.Clear();
        var manager = Make("Manager");
        var m = manager.AddComponent<main_manu>();
        m.menu = Make("menu");
        m.LiveMenu = Make("LiveMenu");
        // These panels start inactive, so their child buttons fail click's activeInHierarchy test
        // until the panel is shown.
        m.selection = Make("selection", null, false);
        m.quitshow = Make("quitshow", null, false);
        m.loading = Make("loading", null, false);
        m.sound_img = new[] { new Sprite { name = "sound_on" }, new Sprite { name = "sound_off" } };
        m.sound_btn = Tap("Sound", m.menu, manager);
        m.sound_btn.AddComponent<Image>();
        Tap("more", m.menu, manager);
        Tap("play", m.menu, manager);
        m.LiveMenu.AddComponent<demoTest>();
        // The native-ad buttons target LiveMenu itself, where demoTest is attached.
        Tap("NativeLarge", m.LiveMenu, m.LiveMenu);
        Tap("NativeSmall", m.LiveMenu, m.LiveMenu);
        Tap("quityes", m.quitshow, manager);
        Tap("quitno", m.quitshow, manager);
        Tap("back", m.selection, manager);
        Tap("level_1", m.selection, manager);
        // Range(2, 4) yields 2, 3, 4 and 5, so level_2 to level_5 are made locked, while level_1
        // above stays interactable.
        m.selection.AddComponent<LevelUnlockImages>().Levels =
            Enumerable.Range(2, 4).Select(n => Tap("level_" + n, m.selection, manager, false)).ToArray();
        m.makm_mode = Make("makm_mode", null, false);
        m.makm_mode.AddComponent<Level1Images>().Levels = Difficulties(m.makm_mode, manager);
        m.mcac_mode = Make("mcac_mode", null, false);
        m.mcac_mode.AddComponent<Level2Images>().Levels = Difficulties(m.mcac_mode, manager);
        m.jone_mode = Make("jone_mode", null, false);
        m.jone_mode.AddComponent<Level3Images>().Levels = Difficulties(m.jone_mode, manager);
        m.jimmy_mode = Make("jimmy_mode", null, false);
        m.jimmy_mode.AddComponent<Level4Images>().Levels = Difficulties(m.jimmy_mode, manager);
        m.mical_mode = Make("mical_mode", null, false);
        m.mical_mode.AddComponent<Level5Images>().Levels = Difficulties(m.mical_mode, manager);
        var choice = m.selection.AddComponent<levelselection>();
        (choice.Level1, choice.Level2, choice.Level3, choice.Level4, choice.Level5) = (m.makm_mode, m.mcac_mode, m.jone_mode, m.jimmy_mode, m.mical_mode);
        // LevelSelection targets the selection panel, where levelselection lives, not the Manager.
        Tap("LevelSelection", m.selection, m.selection);
    }

    /// <summary>A mode panel's buttons; medium and hard, locked at first, are returned.</summary>
    static GameObject[] Difficulties(GameObject panel, GameObject manager)
    {
        Tap("easy", panel, manager);
        // The array is medium, then hard, and both start locked; easy and backmodes stay
        // interactable.
        var locked = new[] { Tap("medium", panel, manager, false), Tap("hard", panel, manager, false) };
        Tap("backmodes", panel, manager);
        return locked;
    }

    static void Race(int level)
    {
        targets.Clear();
        var player = Make("Player");
        // Both cars weigh 1500, so the same AddForce changes their velocities equally (force /
        // 1500 × 0.02).
        player.AddComponent<Rigidbody>().mass = 1500f;
        player.AddComponent<RCCCarControllerV2>();
        var countdown = player.AddComponent<Fourplayer>();
        var laps = player.AddComponent<PlayerScript>();
        player.AddComponent<CollideCar>();
        player.AddComponent<PlayerSpeed>().Player = player;
        Make("wheel", player).AddComponent<WHEEL_ROTATE>();

        var opponent = Make("Opponent");
        opponent.tag = "Force";
        // The opponent starts 4 units along x from the player, which stays at the origin.
        opponent.transform.position = new Vector3(4f, 0f, 0f);
        var ai = opponent.AddComponent<RCCAICarController>();
        opponent.AddComponent<RCCCarControllerV2>();
        opponent.AddComponent<Rigidbody>().mass = 1500f;
        opponent.AddComponent<EnemySpeedScript>().Opponent = opponent;

        var follow = Make("Camera").AddComponent<SmoothFollow>();
        // Set works by reflection, so it also reaches non-public serialized fields.
        Set(follow, "target", player.transform);
        Set(follow, "rotationDamping", 3f);
        Set(follow, "heightDamping", 2f);

        countdown.Count_3 = Make("Count_3", null, false);
        countdown.Count_2 = Make("Count_2", null, false);
        countdown.Count_1 = Make("Count_1", null, false);
        countdown.Go = Make("Go", null, false);
        countdown.Sound_Three = Make("Sound_Three").AddComponent<AudioSource>();
        countdown.opponentcar = opponent;
        countdown.brake = Make("brake");
        countdown.brake.AddComponent<RCCUIController>();

        laps.mylaps = Make("laps").AddComponent<Text>();
        laps.compCube = Make("finish");
        laps.compCube.tag = "complete";
        laps.compCube.AddComponent<Collider>();
        laps.stopcube = Make("stopcube");
        var stop = Make("stoptrigger");
        stop.tag = "aaa";
        stop.AddComponent<Collider>();

        var game = Make("gameplay");
        var play = game.AddComponent<gameplay>();
        var over = game.AddComponent<gameover>();
        over.obj = ai;
        over.PlayerPrado = player;
        over.Speed = Make("Speed").AddComponent<Text>();

        play.level_pause = Make("level_pause", null, false);
        play.level_pause.AddComponent<MusicOnOFF>();
        // Each panel's buttons target gameplay, which holds both gameplay and gameover, so a click
        // reaches handlers on either behaviour.
        Tap("Resume", play.level_pause, game);
        Tap("Restart", play.level_pause, game);
        Tap("Menu", play.level_pause, game);

        laps.level_complete = Make("level_complete", null, false);
        laps.level_complete.AddComponent<LevelCompleteAds>();
        laps.level_complete.AddComponent<LevelUnlock>();
        // Only levels 1 to 5 add a Level component; any other value leaves level_complete without
        // one.
        switch (level)
        {
            case 1: laps.level_complete.AddComponent<Level1>(); break;
            case 2: laps.level_complete.AddComponent<Level2>(); break;
            case 3: laps.level_complete.AddComponent<Level3>(); break;
            case 4: laps.level_complete.AddComponent<Level4>(); break;
            case 5: laps.level_complete.AddComponent<Level5>(); break;
        }
        Tap("Next", laps.level_complete, game);
        Tap("Restart", laps.level_complete, game);
        Tap("Menu", laps.level_complete, game);

        over.Level_fail = Make("level_fail", null, false);
        over.Level_fail.AddComponent<levelfailads>();
        Tap("Restart", over.Level_fail, game);
        Tap("Menu", over.Level_fail, game);

        // Pause has no parent, so it stays active and clickable for as long as the race scene is
        // loaded.
        Tap("Pause", null, game);
    }
}
