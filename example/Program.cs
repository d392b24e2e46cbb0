// The start: a console host that does Unity's part for the scripts in src/. It builds the scenes
// that the engine's scene files would hold (sprites and prefabs are blank placeholders named after
// their field), runs the frames and turns typed lines into touches, the back key, button presses
// and trigger contacts. The commands are listed in README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Set once Application.Quit raises quitting; Main then stops reading, a running wait stops
    /// counting frames and Do runs no further frame.
    /// </summary>
    public static bool Quit;

    public static void Main()
    {
        // Register has to fill Engine.Scenes first: LoadScene only records the name, and the Frame
        // below looks the builder up at its end, builds the Splash objects and runs their Starts.
        Register();
        Application.quitting += () => Quit = true;
        SceneManager.LoadScene("Splash");
        Engine.Frame();
        string line;
        // ReadLine gives null at the end of input, so piped commands end the run as a quit does.
        while (!Quit && (line = Console.ReadLine()) != null)
        {
            // As Unity's console, an error is printed and the game goes on.
            try { Do(line); } catch (Exception e) { Console.WriteLine(e.Message); }
        }
    }

    static GameObject Obj(string name, string tag = "Untagged", float y = 0)
    {
        // The GameObject constructor adds the object to Engine.Objects, so everything made here is
        // in the current scene unless Prefab takes it out.
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(0, y, 0);
        return o;
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return Obj(name).AddComponent<T>();
    }

    static GameObject With<T>(string name) where T : Component, new()
    {
        return Add<T>(name).gameObject;
    }

    /// <summary>Kept outside the scene, as a prefab asset is.</summary>
    static GameObject Prefab(GameObject o)
    {
        // Out of Engine.Objects the object gets no Start or Update, and GameObject.Find and
        // FindObjectOfType skip it; Instantiate's clones are new GameObjects and so join the
        // scene.
        Engine.Objects.Remove(o);
        return o;
    }

    static GameObject Trap(string name, float y)
    {
        // The tag is what a hit command matches when it picks the collider, as in "hit Player
        // Trap".
        GameObject trap = Obj(name, "Trap", y);
        trap.AddComponent<Collider2D>();
        trap.AddComponent<Move>().speed = -1;
        return trap;
    }

    /// <summary>What every playable scene holds: the level manager, the player and its camera.</summary>
    static void Level(string name, string next, float trapSpeed)
    {
        LevelManegar level = Add<LevelManegar>("Level Manegar");
        level.LevelName = name;
        level.NextLevelName = next;
        level.TrapSpeed = trapSpeed;
        // The panel starts inactive, so it shows only once GameOver turns it on.
        level.GameOverPanel = Obj("GameOverPanel");
        level.GameOverPanel.SetActive(false);
        Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
        PlayerCon player = Add<PlayerCon>("Player");
        player.transform.position = new Vector3(0, -3, 0);
        player.gameObject.AddComponent<SpriteRenderer>();
        player.Efficte = Prefab(Obj("Efficte"));
        // With returns the GameObject, so the Animator lands on the same object as the
        // PowerAdPanel script, where the tests read "Game Speed Less Anim".
        player.GameSpeedLessAnim = With<PowerAdPanel>("Game Speed Less Panel").AddComponent<Animator>();
    }

    public static void Register()
    {
        // Resources.Load returns these by the same keys; they never enter a scene themselves.
        Resources.prefabs["Player Target"] = Prefab(Obj("Player Target"));
        Resources.prefabs["Trail 2"] = Prefab(With<Animator>("Trail 2"));

        // Each builder runs inside Engine.Frame right after Objects and routines are cleared for
        // the new scene, and the new objects' Starts follow in that same frame.
        Engine.Scenes["Splash"] = () => With<Splash>("Splash").AddComponent<AudioSource>();
        // The Creators scene has no objects; the tests only check that it loads.
        Engine.Scenes["Creators"] = () => { };
        Engine.Scenes["Level Selection"] = () => Add<LevelsSelectionManager>("Level Selection");

        Engine.Scenes["Main Menu"] = () =>
        {
            MainMenu menu = Add<MainMenu>("Main Menu");
            // Every public Sprite field of MainMenu gets a blank sprite named after the field, so
            // a test tells which one a button shows by its name, such as "Con1True".
            foreach (var f in typeof(MainMenu).GetFields().Where(f => f.FieldType == typeof(Sprite)))
            {
                f.SetValue(menu, new Sprite { name = f.Name });
            }
            menu.HighScore = Add<Text>("HighScore");
            menu.ClickSoundClip = Add<AudioSource>("ClickSound");
            menu.StartOpenLevelButton = With<Image>("StartOpenLevelButton");
            menu.StartOpenLevelButton.GetComponent<Image>().sprite = new Sprite { name = "OpenLevel" };
            menu.StartOpenLevelButton.AddComponent<Animator>();
            menu.TrailText = Obj("TrailText");
            menu.TrailText.SetActive(false);
            menu.SettingVaibrationBool = With<Image>("Vaibration");
            menu.Control1 = With<Image>("Control1");
            menu.Control2 = With<Image>("Control2");
            menu.SoundButton = With<Image>("SoundButton");
            menu.ExitMenu = With<Animator>("ExitMenu");
            menu.SettingAnim = Add<Animator>("Setting");
            // The second animator is the one already on StartOpenLevelButton, the same object, not
            // a copy.
            menu.StartAnimations = new[] { Add<Animator>("Title"), menu.StartOpenLevelButton.GetComponent<Animator>() };
            Add<Kays>("Kays").KaysText = Add<Text>("KaysText");
            menu.PowerAdPanel = With<PowerAdPanel>("Power Ad Panel").AddComponent<Animator>();
        };

        Engine.Scenes["Trail Scane"] = () =>
        {
            Level("Trail Scane", null, 2);
            TrailScaneManager trail = Add<TrailScaneManager>("Trail Scane Manager");
            trail.StartButt = Obj("StartButt");
            trail.ConButtons = Obj("ConButtons");
            GameObject tool = Trap("Tool", 4);
            ToolMover mover = tool.AddComponent<ToolMover>();
            mover.Rotat = true;
            mover.RotatSpeed = 90;
            tool.AddComponent<Animator>();
            tool.AddComponent<AnimationSpeed>();
            RandomOBJ random = Add<RandomOBJ>("Random Trap");
            random.ob1 = Trap("Trap 1", 8);
            random.ob2 = Trap("Trap 2", 8);
            random.ob3 = Trap("Trap 3", 8);
            // The three traps start inactive, so they get no Start or Update until something
            // activates them.
            foreach (GameObject o in new[] { random.ob1, random.ob2, random.ob3 }) o.SetActive(false);
        };

        for (int i = 1; i <= 5; i++)
        {
            // name, next and speed are declared inside the loop body, so each builder captures its
            // own values: i = 1 gives LE1, next LE2, speed 1.5 + 0.5 = 2; i = 5 gives LE5, next
            // "Level", speed 4. The 2f keeps the division in float, where i / 2 would give 0 for i
            // = 1.
            string name = "LE" + i, next = i < 5 ? "LE" + (i + 1) : "Level";
            float speed = 1.5f + i / 2f;
            Engine.Scenes[name] = () =>
            {
                Level(name, next, speed);
                LevelsSelectionManager nespa = Add<LevelsSelectionManager>("Levels Selection Manager");
                nespa.NespaText = Add<Text>("NespaText");
                // LevelsSelectionManager divides the distance moved by this, so 40 units of travel
                // count as 100%.
                nespa.LevelLength = 40;
                Trap("Trap", 5).AddComponent<TrapMove>().UndoScaleTrap = true;
                Obj("WinPanel", "WinPanel", 40).AddComponent<Collider2D>();
            };
        }

        // The score manager's position at y 10 is where instTrap and instBackGround place each
        // clone; the two traps set by hand are renamed without "(Clone)" so hit commands find them
        // as "Trap" and "Wide Trap".
        Engine.Scenes["Level"] = () =>
        {
            Level("Level", null, 3);
            LevelOpenScoreManegar score = Add<LevelOpenScoreManegar>("Level Open Score Manegar");
            score.transform.position = new Vector3(0, 10, 0);
            score.Traps = new[] { Prefab(Trap("Trap", 0)), Prefab(Trap("Wide Trap", 0)) };
            score.Traps[0].AddComponent<TrapMove>();
            TrapMove wide = score.Traps[1].AddComponent<TrapMove>();
            wide.dontinst = true;
            wide.instBackGrpund = true;
            score.BackGround = Prefab(Obj("BackGround"));
            score.BackGround.AddComponent<Move>().speed = -1;
            score.BackGround.AddComponent<TrapMove>();
            Object.Instantiate(score.Traps[0], new Vector3(0, 6, 0), new Quaternion()).name = "Trap";
            Object.Instantiate(score.Traps[1], new Vector3(0, 12, 0), new Quaternion()).name = "Wide Trap";
            // Both are tagged so a hit command can name them as the other party of a trap's
            // contact.
            Obj("InstTrap", "InstTrap", 2).AddComponent<Collider2D>();
            Obj("KillPanel", "KillPanel", -8).AddComponent<Collider2D>();
        };
    }

    /// <summary>Runs one typed command: wait runs its frames, show and ad none, the rest one frame that takes them.</summary>
    public static void Do(string line)
    {
        // A count of 2 keeps everything after the first space whole: "hit Wide Trap InstTrap"
        // gives "hit" and "Wide Trap InstTrap".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        Action events = null;
        switch (words[0])
        {
            case "wait":
                // Time.deltaTime is 1/60 here, so seconds times 60, rounded, is the frame count:
                // "wait 0.08" gives 4.8 and 5 frames, "wait 2.9" 174. The invariant culture reads
                // "0.5" whatever the locale; a missing number throws and Main prints it.
                for (int i = (int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) * 60); i > 0 && !Quit; i--) Engine.Frame();
                return;
            case "click":
                string[] call = rest.Split(' ', 2);
                string[] target = call[0].Split('.');
                // The lookup runs inside the frame, after the Starts, so it sees a scene loaded by
                // the previous frame; "click LevelsSelectionManager.OpenLevel LE2" calls
                // OpenLevel("LE2"). With no matching component First throws, and the script's own
                // exception comes out unwrapped for Main to print.
                events = () => Engine.Call(Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Component>())
                    .First(x => x.GetType().Name == target[0]), target[1], call.Skip(1).ToArray());
                break;
            case "touch":
                // Screen pixels, not world units; the position stays across frames until lift, as
                // a resting finger does.
                float[] p = rest.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                Input.touchPosition = new Vector2(p[0], p[1]);
                break;
            case "lift":
                Input.touchPosition = null;
                break;
            case "back":
                // Engine.Frame clears keyDown at its end, so back is down for exactly the one
                // frame it runs.
                Input.keyDown = KeyCode.Escape;
                break;
            case "hit":
                // The last space splits the object, whose name may hold spaces, from the tag:
                // "Wide Trap InstTrap" gives object "Wide Trap" and tag "InstTrap", and the object
                // receives OnTriggerEnter2D with the first active collider of that tag. With no
                // space, cut is -1 and Substring throws.
                int cut = rest.LastIndexOf(' ');
                events = () => GameObject.Find(rest.Substring(0, cut))
                    .SendMessage("OnTriggerEnter2D", Object.FindObjectsOfType<Collider2D>().First(x => x.tag == rest.Substring(cut + 1)));
                break;
            case "ad":
                // Only sets what the next Advertisement.Show reports; no frame runs.
                Advertisement.nextResult = Enum.Parse<ShowResult>(rest);
                return;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("Commands: wait SECONDS, click Type.Method [ARG], touch X Y, lift, back, hit OBJECT TAG, ad RESULT, show");
                return;
        }
        // events stays null for touch, lift and back, which only set input that this frame's
        // scripts read.
        if (!Quit) Engine.Frame(events);
    }

    static void Show()
    {
        // Objects with the same name print once with a count, e.g. "Trap(Clone) x3", and only the
        // first one's state is shown.
        foreach (var same in Engine.Objects.GroupBy(o => o.name))
        {
            GameObject o = same.First();
            string s = o.name + (same.Count() > 1 ? " x" + same.Count() : "") + (o.activeSelf ? " active " : " inactive ") + o.transform.position;
            foreach (Component c in o.GetComponents<Component>())
            {
                if (c is Text t) s += " text \"" + t.text + "\"";
                if (c is Image i) s += " sprite " + i.sprite?.name;
                if (c is Animator a) s += " anim speed " + a.speed + string.Concat(a.values.Select(v => " " + v.Key + "=" + v.Value));
                if (c is AudioSource au) s += au.enabled ? " audio on" : " audio off";
            }
            Console.WriteLine(s);
        }
    }
}
