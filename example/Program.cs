// The start: does Unity's part for the game's scenes on the engine stand-in in stubs/. It builds each scene's
// objects and wires them as the inspector would, runs frames of 1/60 s, and turns typed commands into the
// clicks and keys that the scene's buttons deliver. Build index 0 is the title, 1 the game, 2 the scene loaded
// after the nightmare round is cleared (nothing fills it).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Every printout goes through this writer; the tests set it to TextWriter.Null before Begin,
    /// so their runs print nothing.
    /// </summary>
    public static TextWriter output = Console.Out;

    /// <summary>
    /// The only arguments that start accepts; Do checks the word against this list and passes it
    /// unchanged as GameStart's single argument.
    /// </summary>
    static readonly string[] musics = { "aRandom", "a1", "a2", "a3", "a4", "a5", "a6", "a7", "nRandom", "n1", "n2", "n3", "n4", "n5", "n6", "n7" };

    // Each command's handler: the manager's type and method ({0} is the command's number).
    static readonly (string command, string type, string method)[] handlers = {
        ("start", "TitleManager", "GameStart"), ("review", "TitleManager", "ReviewButton"),
        ("click", "GameManager", "Btn{0}_Click"), ("option", "GameManager", "OptionPanelOn"), ("resume", "GameManager", "Resume"),
        ("soundoff", "GameManager", "SoundOffButton"), ("soundon", "GameManager", "SoundOnButton"), ("gameexit", "GameManager", "GameExit"),
        ("restart", "PerformanceManager", "Restart"), ("main", "PerformanceManager", "ReturnToMain"),
        ("play", "SoundManager", "Play"), ("exit", "SoundManager", "Exit"),
    };

    /// <summary>
    /// These hold the scene and the dialogue line that Frame last reported, so only a change
    /// prints. Begin sets shownScene to 0 after loading the title.
    /// </summary>
    static int shownScene;
    static string shownLine = "";

    public static void Main()
    {
        Begin();
        string line;
        // The loop ends at the end of input, or once a handler sets Engine.quit, as gameexit, exit
        // and a second esc do in the tests.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Begin()
    {
        // This is reset first because the tests call Begin once per test on the same static
        // Engine, and an earlier test may have quit.
        Engine.quit = false;
        // Build index 0 makes the SoundManager with its AudioSource, then the TitleManager. Each
        // is wired after AddComponent, so its Awake has already run while its fields were still
        // empty.
        Engine.scenes[0] = () => {
            GameObject soundObject = new GameObject("SoundManager");
            SoundManager sound = soundObject.AddComponent<SoundManager>();
            sound.soundManagerAudio = soundObject.AddComponent<AudioSource>();
            Wire(sound);
            // The exit menu exists only after Wire has made it, and it starts hidden until the
            // escape key opens it.
            sound.exitMenu.SetActive(false);
            if (sound != null) // the one kept keeps its exit menu, as its child
            {
                // The stub has no parent and child objects, so the menu must be kept on its own:
                // Engine.Load destroys every GameObject that is not marked kept.
                Object.DontDestroyOnLoad(sound.exitMenu);
            }
            Wire(new GameObject("TitleManager").AddComponent<TitleManager>());
        };
        Engine.scenes[1] = () => {
            // Build index 1 gives one GameObject per manager, named after its type. Do later finds
            // each one through that type's static instance field.
            foreach (System.Type manager in new[] { typeof(GameManager), typeof(PerformanceManager), typeof(MrClickManager), typeof(Timer), typeof(DialogueManager), typeof(CameraShake) })
            {
                Wire(new GameObject(manager.Name).AddComponent(manager));
            }
        };
        SceneManager.LoadScene(0);
        // This is set to 0 so that the first Frame does not report the title as a newly loaded
        // scene.
        shownScene = 0;
        output.WriteLine(Screen());
    }

    // As the inspector would: each GameObject, component or asset field left empty gets a new object named after it.
    static void Wire(Component manager)
    {
        // Only public instance fields are read, inherited public ones included. A field that is
        // already set, such as soundManagerAudio above, or whose type is not a UnityEngine.Object,
        // is left alone.
        foreach (FieldInfo field in manager.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(manager) != null || !typeof(Object).IsAssignableFrom(field.FieldType))
            {
                continue;
            }
            Object value;
            if (field.FieldType == typeof(GameObject))
            {
                GameObject gameObject = new GameObject(field.Name);
                // Shown reads a button's Image colour, so each Btn field gets an Image component.
                if (field.Name.StartsWith("Btn"))
                {
                    gameObject.AddComponent<Image>();
                }
                // GameObject fields whose names start with life also get an Animator, so a
                // GetComponent<Animator> on them finds one.
                if (field.Name.StartsWith("life"))
                {
                    gameObject.AddComponent<Animator>();
                }
                value = gameObject;
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                // A component field gets its own GameObject named after the field, and
                // AddComponent runs the component's Awake there at once.
                value = new GameObject(field.Name).AddComponent(field.FieldType);
                if (value is DialogueTrigger dialogue)
                {
                    // These are two lines named after the field: randomText1 speaks "randomText1
                    // 1" and then "randomText1 2", the text the tests expect.
                    dialogue.sentences = new[] { field.Name + " 1", field.Name + " 2" };
                }
            }
            else
            {
                // Any other UnityEngine.Object field, such as an asset, is built with its
                // parameterless constructor and named after the field.
                value = (Object)Activator.CreateInstance(field.FieldType);
                value.name = field.Name;
            }
            field.SetValue(manager, value);
        }
    }

    public static void Run(string line)
    {
        // Extra spaces are dropped and only the first two words count, so "wait 2 3" waits 2
        // seconds and a blank line prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0)
        {
            // A refusal is printed in place of the screen. A command that ran prints the screen as
            // its last frame left it.
            output.WriteLine(Do(words[0], words.Length > 1 ? words[1] : "") ?? Screen());
        }
    }

    // Runs one command and the frames it takes; returns why it was refused, or null.
    static string Do(string command, string argument)
    {
        if (command == "esc")
        {
            // The key is set for exactly one frame, so each esc is seen by a single round of
            // Update calls.
            Engine.key = "escape";
            Frame();
            Engine.key = null;
            return null;
        }
        if (command == "wait")
        {
            if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
            {
                return "not a number of seconds: " + argument;
            }
            // The frame count is round(seconds × 60), with at least one: "wait 1.9" runs 114
            // frames, "wait 0.05" runs 3 and "wait 0" runs 1. Engine time moves by 1/60 s times
            // Time.timeScale per frame, so at scale 0 the frames still run but time stands still.
            for (int frame = 0; frame < Math.Max(1, Math.Round(seconds * 60)); frame++)
            {
                Frame();
            }
            return null;
        }
        (string command, string type, string method) handler = handlers.FirstOrDefault(h => h.command == command);
        if (handler.type == null)
        {
            return "unknown command: " + command;
        }
        System.Type type = typeof(GameManager).Assembly.GetType(handler.type);
        // manager is typed as Component, so the stub's == applies, and a destroyed instance also
        // counts as missing.
        Component manager = (Component)type.GetField("instance").GetValue(null);
        if (manager == null)
        {
            return "no " + handler.type + " in scene " + Engine.scene;
        }
        object[] arguments = null;
        if (command == "start")
        {
            if (!musics.Contains(argument))
            {
                return "no such music: " + argument + " (" + string.Join(", ", musics) + ")";
            }
            // Only start passes an argument; every other handler is invoked with none.
            arguments = new object[] { argument };
        }
        if (command == "click")
        {
            if (!int.TryParse(argument, out int number) || number < 1 || number > 16)
            {
                return "not a button from 1 to 16: " + argument;
            }
            if (Shown(number) < 0)
            {
                return "button " + number + " is hidden";
            }
            // This normalises the number, so "click 07" calls Btn7_Click instead of looking for
            // Btn07_Click.
            argument = number.ToString();
        }
        // The argument fills {0} in the method name; names without {0} ignore it.
        type.GetMethod(string.Format(handler.method, argument)).Invoke(manager, arguments);
        // One frame after the handler lets Start, Update and any due coroutines react before the
        // screen is printed.
        Frame();
        return null;
    }

    // One frame of 1/60 s; prints each scene load and each new dialogue line as it comes.
    static void Frame()
    {
        Engine.Frame(1f / 60);
        if (Engine.scene != shownScene)
        {
            shownScene = Engine.scene;
            output.WriteLine("  scene " + shownScene + " loaded");
        }
        string line = DialogueManager.instance == null ? "" : DialogueManager.instance.dialogueText.text;
        // Only a new, non-empty line prints. A cleared line does not print, but shownLine still
        // becomes "", so the same line shown again after a gap prints again.
        if (line != shownLine && line != "")
        {
            // The stamp comes from Time.time, rounded to a tenth of a second.
            output.WriteLine("  [" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s] \"" + line + "\"");
        }
        shownLine = line;
    }

    // What button 1..16 shows: its count by colour (white 0, green 1, yellow 2, red 3), or -1 while hidden.
    public static int Shown(int number)
    {
        GameManager game = GameManager.instance;
        GameObject button = (GameObject)typeof(GameManager).GetField("Btn" + number).GetValue(game);
        // The count is the button colour's index among the four colours, so a colour that matches
        // none of them also yields -1.
        return button.activeSelf ? Array.IndexOf(new[] { game.white, game.green, game.yellow, game.red }, button.GetComponent<Image>().color) : -1;
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("scene " + Engine.scene);
        GameManager game = GameManager.instance;
        if (game != null)
        {
            // Hearts are counted as active heart GameObjects, not read from a life value.
            int hearts = new[] { game.life1_Image, game.life2_Image, game.life3_Image, game.life4_Image }.Count(heart => heart.activeSelf);
            screen.Append("  timer " + Timer.instance.timerText.text + "  " + game.scoreText.text + "  hearts " + hearts);
            for (int number = 1; number <= 16; number++)
            {
                int shown = Shown(number);
                // A line break goes before buttons 1, 5, 9 and 13, which lays the counts or "-"
                // out as a 4×4 grid.
                screen.Append((number % 4 == 1 ? "\n  " : " ") + (shown < 0 ? "-" : shown.ToString()));
            }
            PerformanceManager performance = PerformanceManager.instance;
            screen.Append("\n  stage: curtains " + (performance.curtainsAnimator.lastTrigger ?? "-") + ", Mr. Click " + (performance.mrClickAnimator.lastTrigger ?? "-")
                + ", camera " + (CameraShake.instance.cameraAnimator.lastTrigger ?? "-") + ", panel " + (game.panelShakeUIAnimator.lastTrigger ?? "-")
                + ", nightmare effect " + (game.nightmareEffectCanvas.activeSelf ? "on" : "off") + ", eyes " + (game.leftLightEye.activeSelf ? "on" : "off"));
            screen.Append("\n  dialogue: " + DialogueManager.instance.dialogueText.text);
            if (game.OptionMenu.activeSelf)
            {
                // A sound value of 1 reads as off, and any other value as on.
                screen.Append("\n  option menu open, sound " + (SoundManager.instance.sound == 1 ? "off" : "on"));
            }
            if (game.EndMenu.activeSelf)
            {
                screen.Append("\n  end menu open: " + game.endScoreText.text);
            }
        }
        // This is checked in every scene, because the SoundManager and its exit menu are kept
        // across scene loads.
        if (SoundManager.instance.exitMenu.activeSelf)
        {
            screen.Append("\n  exit menu open");
        }
        AudioSource audio = SoundManager.instance.soundManagerAudio;
        // A clip that is neither playing nor paused reads as stopped.
        screen.Append("\n  music: " + (audio.clip == null ? "none" : audio.clip.name) + (audio.isPlaying ? " playing" : audio.paused ? " paused" : " stopped") + (audio.mute ? ", muted" : ""));
        screen.Append("  ads asked: " + AdMobManager.instance.interstitialAdsAsked);
        return screen.ToString();
    }
}
