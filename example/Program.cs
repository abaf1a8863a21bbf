// The engine's part, on the stand-in engine in stubs/: builds each scene in code as the editor would
// have wired it, runs the scripts' lifecycle, and takes the player's input as commands, one a line
// on standard input (see README).
using System.Globalization;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Finds instance members whatever their access. This lets Send reach non-public lifecycle
    /// methods and lets MainMenu set non-public fields by name.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// The buttons that can be locked, by the method that a click on them calls.
    /// </summary>
    static readonly Dictionary<string, Button> lockable = new Dictionary<string, Button>();

    public static void Main()
    {
        // Build order is MainMenu at 0 and LevelSelection at 1, then level1 to level10 at indexes
        // 2 to 11. Load picks the scene code by index, so every index from 2 up builds the same
        // level scene.
        Application.levels = new[] { "MainMenu", "LevelSelection" }.Concat(Enumerable.Range(1, 10).Select(i => "level" + i)).ToArray();
        Load(0);
        string line;
        // Reading stops at the end of input or once a script calls Application.Quit; any lines
        // after the quit are never read.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            // Splits into at most two parts, the command word and the rest, so an object name that
            // contains spaces stays whole.
            Command(line.Trim().Split(' ', 2));
        }
    }

    static void Command(string[] words)
    {
        // The first object with that name, active or not; null when the line has no argument.
        GameObject target = words.Length > 1 ? GameObject.scene.Find(o => o.name == words[1]) : null;
        // Only an active object tagged Player matches, and only level scenes build one.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        switch (words[0])
        {
            case "escape":
                // The key counts as down for one zero-second frame only, since Frame clears it at
                // the end.
                Input.pressed = KeyCode.Escape;
                Frame(0);
                break;
            case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // The wait runs as 0.1-second frames with the count rounded: "wait 5.5" gives 55
                // frames, "wait 0.04" gives none. A wait that does not parse falls to default and
                // is reported as an unknown command.
                for (int i = 0; i < Math.Round(seconds * 10); i++)
                {
                    Frame(0.1f);
                }
                break;
            // The guard covers all three words and comes ahead of their own cases. A missing
            // target, or a missing player outside a level, prints this instead of failing.
            case "enter" or "exit" or "hit" when target == null || player == null:
                Console.WriteLine("no such object: " + (words.Length > 1 ? words[1] : ""));
                break;
            case "enter":
                // Delivers the player's collider to the target's scripts, as a trigger contact
                // would.
                Send("OnTriggerEnter", target, player.GetComponent<Collider>());
                Frame(0);
                break;
            case "exit":
                Send("OnTriggerExit", target, player.GetComponent<Collider>());
                Frame(0);
                break;
            case "hit":
                // The collision carries only the player object.
                Send("OnCollisionEnter", target, new Collision { gameObject = player });
                Frame(0);
                break;
            case "show":
                Show();
                break;
            default:
                // Any other line is taken as a script method name and rejoined, so the name is
                // looked up whole.
                Click(string.Join(" ", words));
                break;
        }
    }

    /// <summary>
    /// Acts as a button click: finds the first script in the scene that declares a public instance
    /// method of that name, on an active or inactive object, and calls it with no arguments.
    /// </summary>
    static void Click(string method)
    {
        MonoBehaviour script = GameObject.scene.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null);
        if (script == null)
        {
            Console.WriteLine("unknown command: " + method);
        }
        else if (lockable.TryGetValue(method, out Button button) && !button.interactable)
        {
            Console.WriteLine(button.gameObject.name + " is locked");
        }
        else
        {
            // After the call, one zero-second frame lets Update run and carries out any load the
            // click asked for.
            script.GetType().GetMethod(method).Invoke(script, null);
            Frame(0);
        }
    }

    /// <summary>
    /// Calls the named method on every script of an active object, or of the one object given.
    /// </summary>
    static void Send(string method, GameObject only = null, object argument = null)
    {
        // ToList takes the scripts first, so objects a call adds to the scene are not visited in
        // this pass. With only given, an inactive target receives nothing.
        foreach (MonoBehaviour script in GameObject.scene.Where(o => only == null || o == only).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            if (script.gameObject.activeSelf)
            {
                // Scripts without the method are skipped; a given argument is passed as the single
                // parameter.
                script.GetType().GetMethod(method, Any)?.Invoke(script, argument == null ? null : new[] { argument });
            }
        }
    }

    /// <summary>
    /// Time moves by seconds times Time.timeScale. With timeScale 0 the clock and every pending
    /// invoke stand still, while Update and LateUpdate still run. The pressed key is released after
    /// the invokes.
    /// </summary>
    static void Frame(float seconds)
    {
        Time.time += seconds * Time.timeScale;
        Send("Update");
        Send("LateUpdate");
        MonoBehaviour.RunDueInvokes();
        Input.pressed = null;
        // A load asked for during the frame happens only here, after all scripts have run.
        // levelToLoad is reset before Load, so a load asked for during Awake or Start waits for
        // the end of the next frame.
        if (Application.levelToLoad >= 0)
        {
            int index = Application.levelToLoad;
            Application.levelToLoad = -1;
            Load(index);
        }
    }

    /// <summary>
    /// Replaces the scene: old objects and lock entries are dropped and the new scene is built.
    /// Then Awake runs on active objects, playOnAwake sources play, and Start runs, in that order.
    /// Time.time is not reset.
    /// </summary>
    static void Load(int index)
    {
        GameObject.scene.Clear();
        lockable.Clear();
        Application.loadedLevel = index;
        Console.WriteLine("scene: " + Application.loadedLevelName);
        if (index == 0)
        {
            MainMenu();
        }
        else if (index == 1)
        {
            LevelSelect();
        }
        else
        {
            Level();
        }
        Send("Awake");
        // Only sources on active objects play, and they play after Awake, so a mute set during
        // Awake already shows in what Play prints.
        foreach (AudioSource source in GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<AudioSource>()).Where(s => s.playOnAwake))
        {
            source.Play();
        }
        Send("Start");
    }

    /// <summary>
    /// Prints the scene name and timeScale, then one line per object in scene order. Each line
    /// holds the name and active state, then one field for each component of a listed kind. A
    /// Transform is printed only when its position is non-zero; the tests read this format.
    /// </summary>
    static void Show()
    {
        Console.WriteLine(Application.loadedLevelName + " timeScale=" + Time.timeScale);
        foreach (GameObject o in GameObject.scene)
        {
            string line = o.name + (o.activeSelf ? " active" : " inactive");
            foreach (Component part in o.components)
            {
                // A null sprite prints as an empty name.
                line += part switch
                {
                    Button button => " interactable=" + button.interactable,
                    Image image => " sprite=" + image.sprite?.name,
                    Text text => " text=" + text.text,
                    AudioSource source => " mute=" + source.mute,
                    Transform transform when !transform.position.Equals(default(Vector3)) => " position=" + transform.position,
                    _ => ""
                };
            }
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// The constructor puts the object in GameObject.scene. Creation order is therefore the order
    /// Show prints and the order Send and Click search.
    /// </summary>
    static GameObject Add(string name, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Creates an active object of that name with one T component and returns the component for
    /// wiring.
    /// </summary>
    static T Part<T>(string name) where T : Component, new()
    {
        return Add(name).AddComponent<T>();
    }

    /// <summary>
    /// The Image goes on the button's own object, because Button.image reads it from there.
    /// </summary>
    static Button ImageButton(string name)
    {
        Button button = Part<Button>(name);
        button.gameObject.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// The sprite carries only a name, which is what Show prints.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// An empty object at a position, used for the camera spots; Show prints it because the
    /// position is non-zero.
    /// </summary>
    static Transform At(string name, float x, float y, float z)
    {
        Transform transform = Add(name).transform;
        transform.position = new Vector3(x, y, z);
        return transform;
    }

    /// <summary>
    /// Every scene gets a SoundsController object with an AudioSource that does not play on load,
    /// plus an empty ad1 array.
    /// </summary>
    static void Sounds()
    {
        GameObject sounds = Add("SoundsController");
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<SoundsController>().ad1 = new AudioSource[0];
    }

    static void MainMenu()
    {
        // The main menu starts active; the quit and settings dialogs and both steering markers
        // start inactive.
        menuManager menu = Part<menuManager>("menuManager");
        menu.closeDialog = Add("closeDialog", false);
        menu.MainMenu = Add("MainMenu");
        menu.settingDialog = Add("settingDialog", false);
        menu.TiltSelected = Add("TiltSelected", false);
        menu.ButtonSelected = Add("ButtonSelected", false);

        audio settings = Part<audio>("audio");
        settings.soundButton = ImageButton("soundButton");
        settings.musicButton = ImageButton("musicButton");
        settings.vibrateButton = ImageButton("vibrateButton");
        settings.SoundOn = Art("SoundOn");
        settings.SoundOff = Art("SoundOff");
        settings.MusicOn = Art("MusicOn");
        settings.MusicOff = Art("MusicOff");
        settings.vibrationOn = Art("vibrationOn");
        settings.vibrationOff = Art("vibrationOff");
        settings.MusicAudio = Part<AudioSource>("MusicAudio");
        // The only playOnAwake source in the menu, so music starts when the menu loads.
        settings.MusicAudio.playOnAwake = true;

        adInitialize ads = Part<adInitialize>("adInitialize");
        // These five fields are set by name with Any, so they may be non-public. Each gets "test-"
        // plus its field name, which the tests look for in the ad log.
        foreach (string id in new[] { "BannerId", "InterstitialId", "unityid", "heyzappid", "admobRewardedVideo" })
        {
            typeof(adInitialize).GetField(id, Any).SetValue(ads, "test-" + id);
        }
        ads.smallNativeID = "test-smallNativeID";
        ads.mediumNativeID = "test-mediumNativeID";
        ads.largeNativeID = "test-largeNativeID";
        ads.smallNativePosition = AdPosition.Top;
        ads.mediumNativePosition = AdPosition.Center;
        ads.largeNativePosition = AdPosition.Bottom;

        Sounds();
    }

    static void LevelSelect()
    {
        // Builds ten level buttons, each with a locked state and a marker object, wired into the
        // script's fields by name.
        LevelSelection select = Part<LevelSelection>("LevelSelection");
        select.LordingPanel = Add("LordingPanel", false);
        select.selected = Art("selected");
        select.UnSelected = Art("UnSelected");
        for (int i = 1; i <= 10; i++)
        {
            Button level = ImageButton("Level" + i);
            // Only Level1 starts interactable.
            level.interactable = i == 1;
            // Each button is registered under its click method, such as Level3 under "Level3Btn",
            // which Click checks before calling.
            lockable["Level" + i + "Btn"] = level;
            // GetField without flags finds public fields only. The l1 marker starts inactive and
            // l2 to l10 start active.
            typeof(LevelSelection).GetField("Level" + i).SetValue(select, level);
            typeof(LevelSelection).GetField("l" + i).SetValue(select, Add("l" + i, i > 1));
        }
    }

    static void Level()
    {
        // Every level index builds this same scene. The manager's object gets the tag
        // GamePlayManger, which FindGameObjectWithTag matches exactly.
        game_Manager manager = Part<game_Manager>("game_Manager");
        manager.gameObject.tag = "GamePlayManger";
        manager.mainCanvas = Add("mainCanvas");
        manager.pauseDialog = Add("pauseDialog", false);
        manager.levelCompletePanel = Add("levelCompletePanel", false);
        manager.levelFailedPanel = Add("levelFailedPanel", false);
        // mainCam starts where mainPosition is, at (0, 5, -10); the other three spots are fixed
        // positions.
        manager.mainPosition = At("mainPosition", 0, 5, -10);
        manager.innerCam = At("innerCam", 0, 1, 1);
        manager.rightCam = At("rightCam", 5, 3, 0);
        manager.leftCam = At("leftCam", -5, 3, 0);
        manager.mainCam = At("mainCam", 0, 5, -10).gameObject;

        Timer timer = Part<Timer>("Timer");
        // 60 seconds of play.
        timer.gameTime = 60;
        timer.mins = Part<Text>("mins");
        timer.secs = Part<Text>("secs");
        timer.gameManager = manager.gameObject;

        Part<destinationPoint>("Goal").game_manager = manager.gameObject;
        Part<OnHitGround>("Ground");
        // Tagged Player with a Collider and no script. The enter and exit commands pass this
        // collider.
        GameObject player = Add("Player");
        player.tag = "Player";
        player.AddComponent<Collider>();

        Sounds();
    }
}
