// Does Unity's part for the game: registers the build's seven scenes, builds each in code with the
// objects and Inspector values of shared/SCENES.md, runs the player loop in frames of 0.02 s and
// reads the keyboard, mouse and contacts as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One frame advances the clocks by 0.02 s, so "wait 1" runs 50 frames, and each other command
    /// that acts runs exactly one.
    /// </summary>
    const float FrameLength = 0.02f;
    /// <summary>
    /// The floor's layer; the player's groundMask is 1 &lt;&lt; 8 = 256, the bit for this layer
    /// alone.
    /// </summary>
    const int Ground = 8;
    /// <summary>
    /// Shared for the whole run: Main gives MenuMusic its first value, the menu's Settings script
    /// receives this mixer, and show reads MenuMusic back from it.
    /// </summary>
    static readonly AudioMixer mixer = new AudioMixer { name = "Mixer" };
    /// <summary>
    /// Used as the output of the menu's Theme sound.
    /// </summary>
    static readonly AudioMixerGroup music = new AudioMixerGroup { name = "Music" };
    /// <summary>
    /// Each name X must match GameManager fields named XUI and XButton, which Maze fills by
    /// reflection; a name with no such field makes GetField return null and SetValue throw.
    /// </summary>
    static readonly string[] feelings = { "Calm", "Relaxed", "Cheerful", "Excited", "Sad", "Bored", "Tense", "Irritated" };

    public static void Main()
    {
        // With the invariant culture, numbers in commands such as "axis Vertical 0.5" parse with a
        // point, and show prints floats the same way on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Set before any scene exists, so show reports 0 until a script changes it.
        mixer.SetFloat("MenuMusic", 0);
        // The order gives the build indices: MainMenu 0, Instructions1 1, Maze1 2, Results1 3,
        // Instructions2 4, Maze2 5, Results2 6. Instructions and Results take an argument, so
        // their entries hold closures that build the scene only when it is loaded.
        SceneManager.build.AddRange(new (string, Action)[]
        {
            ("MainMenu", MainMenu), ("Instructions1", Instructions("Maze1")), ("Maze1", Maze), ("Results1", () => Results(true)),
            ("Instructions2", Instructions("Maze2")), ("Maze2", Maze), ("Results2", () => Results(false))
        });
        // This only requests the load; the menu is built at the start of the next frame, which is
        // why one frame runs before the first command is read.
        SceneManager.LoadScene(0);
        PlayerLoop.Frame(FrameLength);
        string line;
        // Reading stops at the end of input, or once Application.Quit has set quitting, for
        // example after a Quit button is clicked.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Command(line.Trim());
        }
        // Unity writes the preferences when the player closes.
        PlayerPrefs.Save();
    }

    static void Command(string line)
    {
        // The first word is the command; an empty line gives "", which reaches the default case
        // and is reported as unknown.
        string command = line.Split(' ')[0];
        string argument = line.Substring(command.Length).Trim();
        // axis and set end in a value; every other command names one thing.
        int cut = command == "axis" || command == "set" ? argument.LastIndexOf(' ') : argument.Length;
        // For "axis Horizontal -1", cut is the last space in "Horizontal -1", so name is
        // "Horizontal" and value "-1"; with no space, cut is -1, name becomes "" and value the
        // whole argument. For other commands cut is the full length, so the name keeps its spaces,
        // as in "Main Camera", and value is "".
        string name = argument.Substring(0, Math.Max(cut, 0));
        string value = argument.Substring(Math.Min(cut + 1, argument.Length));
        // Find sees only objects active in the hierarchy, so a control under a hidden panel counts
        // as missing until its panel is shown.
        GameObject target = GameObject.Find(name);
        // Only these four act on the target; the other commands ignore the lookup.
        if (target == null && (command == "touch" || command == "click" || command == "set" || command == "select"))
        {
            Console.WriteLine("no object " + name);
            return;
        }
        switch (command)
        {
            case "wait":
                // Seconds become whole frames: "wait 0.5" runs 25. It returns directly, so no
                // extra frame follows.
                for (int frames = (int)Math.Round(float.Parse(argument) / FrameLength); frames > 0; frames--)
                {
                    PlayerLoop.Frame(FrameLength);
                }
                return;
            case "key":
                // The name must match a KeyCode member exactly, case included, such as Tab, P or
                // Alpha3.
                if (!Enum.GetNames<KeyCode>().Contains(name))
                {
                    Console.WriteLine("unknown key " + name);
                    return;
                }
                // The key counts as pressed only in the single frame run at the end of this
                // command, because each frame clears pressed keys and buttons after the scripts
                // have run.
                Input.keys.Add(Enum.Parse<KeyCode>(name));
                break;
            case "button":
                Input.buttons.Add(name);
                break;
            case "axis":
                // Unlike keys, an axis keeps its value over all later frames until it is set
                // again, and setting it runs no frame.
                Input.axes[name] = float.Parse(value);
                return;
            case "touch":
                // Contacts are always between the object named Player and the target; without an
                // active Player, or if either has no Collider, Touch prints "nothing to touch".
                Touch(GameObject.Find("Player")?.GetComponent<Collider>(), target.GetComponent<Collider>());
                break;
            case "click":
                Button button = target.GetComponent<Button>();
                // A button that is not interactable is ignored without a message, though a frame
                // still runs.
                if (button != null && button.interactable)
                {
                    button.onClick.Invoke();
                }
                break;
            case "set":
                Set(target, value);
                break;
            case "select":
                EventSystem.current.SetSelectedGameObject(target);
                break;
            case "show":
                Show();
                // Returns without a frame, so looking at the state never advances time.
                return;
            default:
                Console.WriteLine("unknown command " + line);
                return;
        }
        // key, button, touch, click, set and select end here: one frame lets the scripts' Update,
        // due invokes and coroutines see the change.
        PlayerLoop.Frame(FrameLength);
    }

    // As physics sends a contact: to the scripts of both objects.
    static void Touch(Collider player, Collider other)
    {
        if (player == null || other == null)
        {
            Console.WriteLine("nothing to touch");
        }
        else if (other.isTrigger)
        {
            // Only the target's isTrigger decides: a trigger gives both sides OnTriggerEnter with
            // the other's Collider, anything else gives both OnCollisionEnter with a Collision
            // made from the other collider.
            player.gameObject.SendMessage("OnTriggerEnter", other);
            other.gameObject.SendMessage("OnTriggerEnter", player);
        }
        else
        {
            player.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
            other.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
        }
    }

    static void Set(GameObject target, string value)
    {
        if (target.GetComponent<Slider>() is Slider slider)
        {
            // Only the first kind found is set, slider before toggle before dropdown; an object
            // with none of them is left as it is, though a frame still runs.
            slider.value = float.Parse(value);
        }
        else if (target.GetComponent<Toggle>() is Toggle toggle)
        {
            // Only "1" or "true" switch the toggle on; anything else, "True" and "on" included,
            // switches it off.
            toggle.isOn = value == "1" || value == "true";
        }
        else if (target.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown)
        {
            // The value is the option index from 0: for the FOV dropdown, 2 picks "90".
            dropdown.value = int.Parse(value);
        }
    }

    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene " + scene.buildIndex + " " + scene.name);
        // One line per active object, in the order the objects were created, each followed by the
        // states of those components that State knows.
        foreach (GameObject gameObject in GameObject.all.Where(g => g.activeInHierarchy))
        {
            Console.WriteLine(gameObject.name + string.Concat(gameObject.components.Select(State)));
        }
        mixer.GetFloat("MenuMusic", out float volume);
        Console.WriteLine("cursor " + Cursor.lockState + ", time scale " + Time.timeScale + ", screen " + Screen.width + "x" + Screen.height
            + (Screen.fullScreen ? " full screen" : " windowed") + ", quality " + QualitySettings.GetQualityLevel() + ", mixer MenuMusic " + volume);
    }

    static string State(Component component)
    {
        // The first matching case wins, and a component of any other type adds nothing to the
        // line.
        switch (component)
        {
            case TMP_Text label: return " text " + label.text;
            case Button button: return " interactable " + button.interactable;
            case Slider slider: return " value " + slider.value;
            case Toggle toggle: return " on " + toggle.isOn;
            case TMP_Dropdown dropdown: return " value " + dropdown.value + " of " + string.Join(",", dropdown.options.Select(o => o.text));
            case Camera camera: return " field of view " + camera.fieldOfView;
            case AudioSource audio: return " " + audio.clip.name + (audio.isPlaying ? " playing" : audio.paused ? " paused" : " stopped");
            // The position is the player's object's world position, printed with two decimals per
            // axis.
            case CharacterController player: return " position " + player.transform.position;
            default: return "";
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        // An inactive object hides its children too: they are left out of Find, show and every
        // frame's scripts until it is activated.
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // Every component gets its own object, so that object's name is what click, set, select
        // and show use.
        return Make(name, parent).AddComponent<T>();
    }

    static TMP_Text Label(Component script)
    {
        // The text sits on the script's own object, so show prints it on that script's line.
        return script.gameObject.AddComponent<TMP_Text>();
    }

    static void OnClick(GameObject gameObject, Action call)
    {
        // Adds a new Button to the object and subscribes the call, so "click" with the object's
        // name runs it.
        gameObject.AddComponent<Button>().onClick.AddListener(call);
    }

    static TMP_Dropdown Dropdown(string name, GameObject parent, Action<int> call, params string[] options)
    {
        TMP_Dropdown dropdown = Add<TMP_Dropdown>(name, parent);
        // Options keep the order given and onValueChanged receives the chosen index; the
        // Resolution dropdown gets no options here.
        dropdown.AddOptions(options.ToList());
        dropdown.onValueChanged.AddListener(call);
        return dropdown;
    }

    static LevelLoader Loader()
    {
        LevelLoader loader = Add<LevelLoader>("LevelLoader");
        // The loading screen starts hidden under the loader, with ProgressBar under it, so neither
        // can be found until the screen is shown.
        loader.loadingScreen = Make("LoadingScreen", loader.gameObject, false);
        loader.progressBar = Add<Slider>("ProgressBar", loader.loadingScreen);
        return loader;
    }

    static Collider Box(string name, Vector3 position, Vector3 size)
    {
        Collider box = Add<Collider>(name);
        box.transform.position = position;
        box.size = size;
        // The tag copies the name, so scripts can tell the boxes apart by tag, for example
        // "Finish" or "EmpathyZone".
        box.tag = name;
        return box;
    }

    static void MainMenu()
    {
        Add<EventSystem>("EventSystem");
        AudioManager audio = Add<AudioManager>("AudioManager");
        // One looping Theme sound at full volume and normal pitch, played through the music group.
        audio.sounds = new[] { new Sound { name = "Theme", clip = new AudioClip { name = "Theme" }, loop = true, volume = 1, pitch = 1, output = music } };
        getAllBestTimes bestTimes = Add<getAllBestTimes>("BestTimes");
        bestTimes.bestTimeMaze1 = Add<TMP_Text>("BestTimeMaze1", bestTimes.gameObject);
        bestTimes.bestTimeMaze2 = Add<TMP_Text>("BestTimeMaze2", bestTimes.gameObject);
        LevelLoader loader = Loader();
        // Build index 1 is Instructions1.
        OnClick(Make("Play"), () => loader.loadLevel(1));
        ToggleGameObjectButton toggle = Add<ToggleGameObjectButton>("Settings");
        // The panel starts hidden; Settings shows it and Back hides it, so its controls can be set
        // only while it is open.
        GameObject panel = toggle.objectToToggle = Make("SettingsPanel", null, false);
        toggle.resetSelectionAfterClick = true;
        OnClick(toggle.gameObject, () => toggle.SetGameObjectActive(true));
        Settings settings = Add<Settings>("SettingsManager");
        // getSettings holds the same Volume, Fullscreen, Resolution, Graphics and FOV controls
        // that send their changes to Settings.
        getSettings saved = settings.gameObject.AddComponent<getSettings>();
        settings.music = mixer;
        saved.volume = Add<Slider>("Volume", panel);
        // Volume runs from -80 up to 0.
        saved.volume.minValue = -80;
        saved.volume.maxValue = 0;
        saved.volume.onValueChanged.AddListener(settings.SetVolume);
        saved.fullscreen = Add<Toggle>("Fullscreen", panel);
        saved.fullscreen.onValueChanged.AddListener(settings.SetFullscreen);
        saved.resolution = settings.resolutionDropdown = Dropdown("Resolution", panel, settings.SetResolution);
        // Indices 0, 1 and 2 stand for Low, Medium and High.
        saved.graphics = Dropdown("Graphics", panel, settings.SetQuality, "Low", "Medium", "High");
        saved.fov = settings.FOVDropdown = Dropdown("FOV", panel, settings.setFOV, "60", "75", "90");
        OnClick(Make("Back", panel), () => toggle.SetGameObjectActive(false));
        quitGame quit = Add<quitGame>("Quit");
        OnClick(quit.gameObject, quit.ExitGame);
    }

    static Action Instructions(string maze)
    {
        return () =>
        {
            Add<EventSystem>("EventSystem");
            LoadSceneButton start = Add<LoadSceneButton>("Start");
            // Start loads the maze given when the build list was made: Maze1 from Instructions1,
            // Maze2 from Instructions2.
            start.sceneName = maze;
            OnClick(start.gameObject, start.LoadTargetScene);
        };
    }

    static void Maze()
    {
        Add<EventSystem>("EventSystem");
        GameManager manager = Add<GameManager>("GameManager");
        GameObject player = Make("Player");
        // The player starts at (0, 1, 0); GroundCheck, one unit below, sits at (0, 0, 0), the top
        // face of the floor, whose centre is at y -0.5 with height 1.
        player.transform.position = new Vector3(0, 1, 0);
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.controller = player.AddComponent<CharacterController>();
        movement.groundCheck = Make("GroundCheck", player).transform;
        movement.groundCheck.localPosition = new Vector3(0, -1, 0);
        movement.groundMask = 1 << Ground;
        player.AddComponent<PlayerCollision>();
        // The camera is a child 0.6 above the player, at y 1.6, so it moves with the body;
        // MouseLook gets that body and the GameManager.
        GameObject eyes = Make("Main Camera", player);
        eyes.tag = "MainCamera";
        eyes.transform.localPosition = new Vector3(0, 0.6f, 0);
        eyes.AddComponent<Camera>();
        MouseLook look = eyes.AddComponent<MouseLook>();
        look.playerBody = player.transform;
        look.gameManager = manager;
        // Only the floor is put on the Ground layer that groundMask selects.
        Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200)).gameObject.layer = Ground;
        // The boxes lie along z: StartTimer at 4, EmpathyZone at 30 and Finish at 60. Only Finish
        // is made a trigger, so touching the others sends OnCollisionEnter.
        Box("StartTimer", new Vector3(0, 1, 4), new Vector3(4, 2, 0.2f));
        Box("EmpathyZone", new Vector3(0, 1, 30), new Vector3(4, 2, 4));

        // The Inspector sets the GameManager's panels and buttons by field name.
        foreach (string panel in new[] { "MazeCompleteUI", "EmpathyMouseUI", "EmpathyZoneUI", "EmpathyZone2UI" }.Concat(feelings.Select(f => f + "UI")))
        {
            // Twelve panels, four named plus one per feeling, each stored as an inactive child of
            // the GameManager in the field of its own name.
            typeof(GameManager).GetField(panel).SetValue(manager, Make(panel, manager.gameObject, false));
        }
        foreach (string feeling in feelings)
        {
            // The buttons are named by the feeling alone, such as "Calm", while the field is
            // CalmButton; they start active, so click finds them by that name.
            typeof(GameManager).GetField(feeling + "Button").SetValue(manager, Add<Button>(feeling, manager.gameObject));
        }
        manager.yesMark = Make("YesMark", manager.gameObject);
        manager.noMark = Make("NoMark", manager.gameObject);
        // Continue lies under MazeCompleteUI, which starts hidden, so it can be clicked only after
        // that panel is shown.
        MazeComplete next = Add<MazeComplete>("Continue", manager.MazeCompleteUI);
        OnClick(next.gameObject, next.LoadNextScene);

        stopwatch timer = Add<stopwatch>("Stopwatch");
        timer.textbox = Add<TMP_Text>("Timer", timer.gameObject);
        timer.EmpathyTimeUI = Make("EmpathyTimeUI", timer.gameObject, false);
        Collider finish = Box("Finish", new Vector3(0, 1, 60), new Vector3(4, 2, 4));
        finish.isTrigger = true;
        winTrigger win = finish.gameObject.AddComponent<winTrigger>();
        win.gameManager = manager;
        // winTrigger receives the GameManager and stopwatch of this scene.
        win.timer = timer;

        LevelLoader loader = Loader();
        PauseMenu pause = Add<PauseMenu>("PauseMenu");
        // PauseUI starts hidden, so its four buttons can be clicked only while it is shown.
        pause.PauseUI = Make("PauseUI", pause.gameObject, false);
        OnClick(Make("Resume", pause.PauseUI), pause.Resume);
        // This Restart calls restartLevelNow, while the Restart of the results scenes calls
        // restartLevel.
        OnClick(Make("Restart", pause.PauseUI), loader.restartLevelNow);
        OnClick(Make("Menu", pause.PauseUI), loader.goToMenu);
        OnClick(Make("Quit", pause.PauseUI), pause.quit);
        fpsCounter fps = Add<fpsCounter>("FPS");
        fps.display = Label(fps);
    }

    static void Results(bool withNext)
    {
        Add<EventSystem>("EventSystem");
        GetTime time = Add<GetTime>("Time");
        time.time = Label(time);
        GetBestTime best = Add<GetBestTime>("BestTime");
        best.bestTime = Label(best);
        getMazeLevel level = Add<getMazeLevel>("Level");
        level.textbox = Label(level);
        // Retry, through restartScene, and Restart, through the loader, are separate buttons.
        restartScene retry = Add<restartScene>("Retry");
        OnClick(retry.gameObject, retry.restart);
        LevelLoader loader = Loader();
        OnClick(Make("Restart"), loader.restartLevel);
        // Results2 passes false, so its scene has no Next button.
        if (withNext)
        {
            OnClick(Make("Next"), loader.nextLevel);
        }
        OnClick(Make("Menu"), loader.goToMenu);
        quitGame quit = Add<quitGame>("Quit");
        OnClick(quit.gameObject, quit.ExitGame);
    }
}
