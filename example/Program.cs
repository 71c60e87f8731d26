// The start: does the engine host's part for the game's scripts. It builds each scene from the
// table below, fills the inspector fields, runs frames and turns typed commands into taps, swipes
// and button clicks. Engine scenes are not written; this table stands in for them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using TMPro.Examples;

/// <summary>
/// A static host that plays the engine's part for the game's scripts. Run points the Engine stub's
/// log and scene hook at this class, loads the prefs and the Intro scene, then turns each input
/// line into frames, button handler calls or printed state. All state is shared through Engine's
/// static lists and PlayerPrefs.
/// </summary>
public static class Program
{
    // Each scene's objects with their components, in the order they are made.
    static readonly Dictionary<string, (string, Type[])[]> scenes = new Dictionary<string, (string, Type[])[]>
    {
        // A key is the name that Engine.Load passes to Build. Within a scene, Wire searches
        // Engine.objects in list order and takes the first name that matches.
        ["Intro"] = new[]
        {
            ("AdManager", new[] { typeof(AdManager) }),
            ("IntroMusic", new[] { typeof(MusicIntro), typeof(DontDestroyIntroMusic), typeof(AudioSource) }),
            ("Fade", new[] { typeof(PreSceneStart), typeof(FadeInAnimation), typeof(Animator) }),
        },
        ["Tutorial"] = new[]
        {
            ("ChronometerButton", new[] { typeof(ChronometerButtonScript), typeof(Chronometer) }),
            ("ChronometerManager", new[] { typeof(ChronometerManager) }),
            ("TutorialFlag", new[] { typeof(TutorialFlag) }),
            ("Fade", new[] { typeof(FadeOut), typeof(Animator) }),
            ("MusicScenesOff", new[] { typeof(MusicScenesOff) }),
            ("Backgrounds", new[] { typeof(UpdateBackgrounds) }),
            ("Boxes", new[] { typeof(UpdateBoxes) }),
        },
        ["Menu"] = new[]
        {
            ("ManagerButtons", new[] { typeof(ManagerButtons) }),
            ("Rewards", new[] { typeof(RewardsUnlockedAndChosen) }),
            ("Fade", new[] { typeof(FadeInAnimation), typeof(Animator) }),
            ("MenuPanel", new[] { typeof(MenuPanelToTheLeftAnimation), typeof(Animator) }),
            ("SurvivalPanel", new[] { typeof(MenuSurvivalPanel), typeof(Animator) }),
            ("Swipe", new[] { typeof(Swipe) }),
            ("MusicScenesOn", new[] { typeof(MusicScenesOn) }),
        },
        ["Chronometer"] = new[]
        {
            ("ChronometerButton", new[] { typeof(ChronometerButtonScript), typeof(Chronometer) }),
            ("ChronometerManager", new[] { typeof(ChronometerManager) }),
            ("Fade", new[] { typeof(FadeOut), typeof(Animator) }),
            ("MusicGame", new[] { typeof(MusicGame), typeof(AudioSource) }),
            ("tiImage", new[] { typeof(TiImageAnimation), typeof(Animator) }),
            ("meImage", new[] { typeof(MeImageAnimation), typeof(Animator) }),
            ("catImage", new[] { typeof(CatImageAnimation), typeof(Animator) }),
            ("cherImage", new[] { typeof(CherImageAnimation), typeof(Animator) }),
            ("MusicScenesOff", new[] { typeof(MusicScenesOff) }),
            ("Backgrounds", new[] { typeof(UpdateBackgrounds) }),
            ("Boxes", new[] { typeof(UpdateBoxes) }),
        },
        ["GameOver"] = new[]
        {
            ("GameOverManager", new[] { typeof(GameOverManager) }),
            ("Fade", new[] { typeof(FadeOut), typeof(Animator) }),
            ("Backgrounds", new[] { typeof(UpdateBackgrounds) }),
            ("Boxes", new[] { typeof(UpdateBoxes) }),
        },
        ["EndGame"] = new[]
        {
            ("EndGameScript", new[] { typeof(EndGameScript) }),
            ("Fade", new[] { typeof(FadeOut), typeof(Animator) }),
            ("Backgrounds", new[] { typeof(UpdateBackgrounds) }),
        },
        ["Stats"] = new[]
        {
            ("StatsManager", new[] { typeof(StatsManager) }),
            ("ReturnButton", new[] { typeof(ReturnButton) }),
            ("Fade", new[] { typeof(FadeOut), typeof(Animator) }),
            ("MusicScenesOn", new[] { typeof(MusicScenesOn) }),
            ("Backgrounds", new[] { typeof(UpdateBackgrounds) }),
        },
        ["Achievements"] = new[]
        {
            ("ReturnButtonAchievements", new[] { typeof(ReturnButtonAchievements) }),
            ("Fade", new[] { typeof(FadeOut), typeof(Animator) }),
            ("MusicScenesOn", new[] { typeof(MusicScenesOn) }),
            ("Backgrounds", new[] { typeof(UpdateBackgrounds) }),
        },
        ["Credits"] = new[]
        {
            ("ReturnButtonCredits", new[] { typeof(ReturnButtonCredits) }),
            ("Fade", new[] { typeof(FadeOut), typeof(Animator) }),
            ("MusicScenesOn", new[] { typeof(MusicScenesOn) }),
            ("Backgrounds", new[] { typeof(UpdateBackgrounds) }),
        },
    };

    // The components that no scene holds, placed by the add command.
    static readonly Type[] placeable = { typeof(DeleteAllKeys), typeof(ShowBannerAds), typeof(ReturnButtonRewards), typeof(ScoreBoardManager), typeof(Benchmark03) };

    // Objects that start hidden wherever they appear; purple is the layout's own theme.
    static readonly HashSet<string> hidden = new HashSet<string>
    {
        "StarPanel", "RatePanel", "newRecord", "NewAchievement", "NewBackground", "frozenClockBox", "toleranceBox",
        "differenceBox", "otherinstructions", "restart", "LastInstrution",
        "colorRedLock", "colorYellowLock", "colorGreenLock", "colorBlueLock",
        "colorRedChosen", "colorYellowChosen", "colorGreenChosen", "colorBlueChosen",
        "RedBackground", "yellowBackground", "GreenBackground", "blueBackground",
        "RedBoxes", "yellowBoxes", "GreenBoxes", "BlueBoxes",
        "playClassicRed", "playSurvivalRed", "rightButtonRed", "leftButtonRed",
        "playClassicYellow", "playSurvivalYellow", "rightButtonYellow", "leftButtonYellow",
        "playClassicGreen", "playSurvivalGreen", "rightButtonGreen", "leftButtonGreen",
        "playClassicBlue", "playSurvivalBlue", "rightButtonBlue", "leftButtonBlue",
    };

    // The objects a button lies on: its handler can't be reached while one of them is hidden.
    static readonly Dictionary<string, string[]> buttons = new Dictionary<string, string[]>
    {
        ["ManagerButtons.onClickSoundOn"] = new[] { "button_SoundOn", "definitionsMenu" },
        ["ManagerButtons.onClickSoundOff"] = new[] { "button_SoundOff", "definitionsMenu" },
        ["ManagerButtons.onClickMusicOn"] = new[] { "button_MusicOn", "definitionsMenu" },
        ["ManagerButtons.onClickMusicOff"] = new[] { "button_MusicOff", "definitionsMenu" },
        ["ChronometerManager.onClickSoundOn"] = new[] { "button_SoundOn", "definitionsMenu" },
        ["ChronometerManager.onClickSoundOff"] = new[] { "button_SoundOff", "definitionsMenu" },
        ["ChronometerManager.onClickMusicOn"] = new[] { "button_MusicOn", "definitionsMenu" },
        ["ChronometerManager.onClickMusicOff"] = new[] { "button_MusicOff", "definitionsMenu" },
        ["RewardsUnlockedAndChosen.onClickPurple"] = new[] { "rewardsPanel" },
        ["RewardsUnlockedAndChosen.onClickRed"] = new[] { "rewardsPanel", "colorRedBlank" },
        ["RewardsUnlockedAndChosen.onClickYellow"] = new[] { "rewardsPanel", "colorYellowBlank" },
        ["RewardsUnlockedAndChosen.onClickGreen"] = new[] { "rewardsPanel", "colorGreenBlank" },
        ["RewardsUnlockedAndChosen.onClickBlue"] = new[] { "rewardsPanel", "colorBlueBlank" },
        ["ChronometerManager.onClickResume"] = new[] { "pauseMenu" },
        ["ChronometerManager.onClickRestart"] = new[] { "pauseMenu" },
        ["ChronometerManager.onClickMenu"] = new[] { "pauseMenu" },
        ["ChronometerManager.onClickNextInstruction"] = new[] { "arrow" },
        ["ChronometerManager.onClickSkip"] = new[] { "tapButton" },
        ["ChronometerManager.onClickRestartTutorial"] = new[] { "restart" },
        ["GameOverManager.onClickOk"] = new[] { "NewAchievement" },
        ["GameOverManager.onClickOkBackground"] = new[] { "NewBackground" },
    };

    // Panels of which either one shown is enough.
    static readonly Dictionary<string, string[]> panelButtons = new Dictionary<string, string[]>
    {
        ["ManagerButtons.onClickStarExit"] = new[] { "StarPanel", "RatePanel" },
        ["ManagerButtons.onClickRate"] = new[] { "StarPanel", "RatePanel" },
        ["ManagerButtons.onClickStarRemoveAds"] = new[] { "StarPanel", "RatePanel" },
    };

    /// <summary>
    /// The first argument names the prefs file. Without one, playerprefs.json in the working
    /// directory is used.
    /// </summary>
    public static void Main(string[] args)
    {
        Run(Console.In, Console.Out, args.Length > 0 ? args[0] : "playerprefs.json");
    }

    /// <summary>
    /// Launches the game with the prefs in that file, then reads commands until quit or the end of
    /// the input, and saves the prefs.
    /// </summary>
    public static void Run(TextReader input, TextWriter output, string prefsFile)
    {
        // Parsing wait times and field values, and printing volume and alpha, then use '.' as the
        // decimal point on any machine locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clears objects, frame counts, input, device and ad state, so a second Run starts at
        // frame zero with nothing left from the last one.
        Engine.Reset();
        // Device and ad lines go to the same writer as command replies, so they appear in the
        // order they happened.
        Engine.log = output;
        // Engine.Load calls Build through this hook, both here and for scene switches that scripts
        // request during a frame.
        Engine.buildScene = Build;
        // When an Animator state with one of these names finishes its one-second clip (50 frames
        // of 0.02 s), the named method is sent to every MonoBehaviour on that object. For example,
        // a finished FadeIn calls ChangeSceneFromMenu.
        Animator.clipEvents = new Dictionary<string, string>
        {
            ["FadeIn"] = "ChangeSceneFromMenu",
            ["TiImage"] = "TiAnimation",
            ["MeImage"] = "MeAnimation",
            ["CatImage"] = "CatAnimation",
            ["CherImage"] = "CherAnimation",
        };
        // Loaded before Intro is built, so the scripts' Awake and Start already see the saved
        // values.
        PlayerPrefs.Load(prefsFile);
        // Builds and wakes Intro; no frame runs until the first command that steps.
        Engine.Load("Intro");
        string line;
        // Ends on a line that is "quit" apart from surrounding spaces, or at the end of input.
        // Either way the prefs are then saved.
        while ((line = input.ReadLine()) != null && line.Trim() != "quit")
        {
            // Empty entries are dropped, so extra spaces between words are harmless.
            Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), output);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Cases guarded by when fall through to default if the words don't fit, so "wait abc" or a
    /// bare "click" print unknown command.
    /// </summary>
    static void Command(string[] words, TextWriter output)
    {
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            // The frame count is seconds divided by the 0.02 s step, rounded: wait 1 runs 50
            // frames and wait 0.5 runs 25. A negative time runs none.
            case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                for (long i = (long)Math.Round(seconds / Engine.step); i > 0; i--)
                {
                    Engine.Step();
                }
                break;
            case "tap":
                Tap(output);
                break;
            case "click" when words.Length == 2:
                Click(words[1], output);
                break;
            case "swipe" when words.Length == 2 && (words[1] == "left" || words[1] == "right"):
                // Press and release each get their own frame, so a script sees the start point in
                // one Update and the end in the next. The end lies 200 px left or right of the
                // start at (540, 960).
                PointerInput.Press(new Vector3(540, 960, 0));
                Engine.Step();
                PointerInput.Release(new Vector3(words[1] == "left" ? 340 : 740, 960, 0));
                Engine.Step();
                break;
            case "add" when words.Length >= 2:
                Add(words, output);
                break;
            case "show":
                Show(output);
                break;
            case "prefs":
                // Every stored key with its value, in the order PlayerPrefs.All gives them.
                foreach (KeyValuePair<string, object> pair in PlayerPrefs.All())
                {
                    output.WriteLine(pair.Key + " = " + pair.Value);
                }
                break;
            default:
                output.WriteLine("unknown command: " + string.Join(" ", words));
                break;
        }
    }

    /// <summary>
    /// Presses the clock button for one frame.
    /// </summary>
    static void Tap(TextWriter output)
    {
        // Scenes without the clock button, such as Menu, give the message below.
        GameObject button = GameObject.Find("ChronometerButton");
        if (button == null)
        {
            output.WriteLine("no clock button is shown");
            return;
        }
        // Every table entry named ChronometerButton also carries this script.
        ChronometerButtonScript script = button.GetComponent<ChronometerButtonScript>();
        script.onPress();
        // Exactly one frame lies between press and release, so the script's Update sees the button
        // held once.
        Engine.Step();
        script.onRelease();
    }

    /// <summary>
    /// Calls a button's handler as a tap on it would, in the frame that follows.
    /// </summary>
    static void Click(string target, TextWriter output)
    {
        int dot = target.LastIndexOf('.');
        string typeName = dot > 0 ? target.Substring(0, dot) : target;
        // The first match across all objects wins, including hidden objects, disabled components
        // and objects kept from earlier scenes, which sit earlier in the list.
        Component component = Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == typeName || c.GetType().FullName == typeName);
        if (component == null)
        {
            output.WriteLine("no " + typeName + " in this scene");
            return;
        }
        MethodInfo method = component.GetType().GetMethod(target.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
        if (dot < 0 || method == null)
        {
            output.WriteLine("unknown method: " + target);
            return;
        }
        // Built from the short type name and the method's own name, so a full-name target and a
        // short one hit the same table entry.
        string key = component.GetType().Name + "." + method.Name;
        // The first object the button lies on that Find does not return blocks the click. Handlers
        // missing from the table need nothing shown.
        string covered = buttons.TryGetValue(key, out string[] needed) ? needed.FirstOrDefault(n => GameObject.Find(n) == null) : null;
        // These are blocked only when every panel is hidden. For example, onClickRate with
        // StarPanel hidden but RatePanel shown goes ahead; with both hidden, the message names
        // "StarPanel and RatePanel".
        if (panelButtons.TryGetValue(key, out string[] panels) && panels.All(n => GameObject.Find(n) == null))
        {
            covered = string.Join(" and ", panels);
        }
        if (covered != null)
        {
            output.WriteLine("can't click " + key + ": " + covered + " not shown");
            return;
        }
        // The handler runs between frames. The following step then carries out anything it left
        // for Update or the end of the frame, such as a requested scene switch.
        method.Invoke(component, null);
        Engine.Step();
    }

    /// <summary>
    /// Places a component on a new object in the current scene; it starts at the next frame.
    /// </summary>
    static void Add(string[] words, TextWriter output)
    {
        // Only types listed in placeable, matched by short or full name.
        Type type = placeable.FirstOrDefault(t => t.Name == words[1] || t.FullName == words[1]);
        if (type == null)
        {
            output.WriteLine("unknown type: " + words[1]);
            return;
        }
        // Engine.Build holds Awake until the object is wired and its fields are set. Start follows
        // in the next Step, so both see the given values.
        Engine.Build(() =>
        {
            Component component = new GameObject(type.Name).AddComponent(type);
            Wire(component);
            foreach (string setting in words.Skip(2))
            {
                // Each remaining word must be name=value for a public int or float field. A word
                // with no '=', or with two, is reported as an unknown field.
                string[] pair = setting.Split('=');
                FieldInfo field = type.GetField(pair[0]);
                if (pair.Length == 2 && field != null && (field.FieldType == typeof(int) || field.FieldType == typeof(float)))
                {
                    // The value is parsed with the invariant culture, so "2.5" sets 2.5 on a float
                    // field.
                    field.SetValue(component, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
                }
                else
                {
                    output.WriteLine("unknown field: " + setting);
                }
            }
        });
    }

    /// <summary>
    /// The scene table: makes the named scene's objects, wires them and hides those that start
    /// hidden.
    /// </summary>
    static void Build(string name)
    {
        // Objects kept from earlier scenes sit before this index and are neither wired again nor
        // hidden again.
        int first = Engine.objects.Count;
        foreach ((string objectName, Type[] types) in scenes[name])
        {
            GameObject obj = new GameObject(objectName);
            // The only object the table tags, with the same name as its tag.
            if (objectName == "IntroMusic")
            {
                obj.tag = "IntroMusic";
            }
            foreach (Type type in types)
            {
                obj.AddComponent(type);
            }
        }
        // Wiring starts once the whole scene exists, so a field can find an object listed later in
        // the table. The copy lets the list change while Wire runs.
        foreach (GameObject obj in Engine.objects.Skip(first).ToArray())
        {
            foreach (MonoBehaviour component in obj.GetComponents<MonoBehaviour>())
            {
                Wire(component);
            }
        }
        // Hiding comes last, and Engine.Build then wakes only active objects, so the hidden ones
        // get no Awake at load.
        foreach (GameObject obj in Engine.objects.Skip(first))
        {
            if (hidden.Contains(obj.name))
            {
                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills each empty object, component or asset field as the inspector would: the own object's
    /// component of that type, else the object named like the field, else a new blank one.
    /// </summary>
    static void Wire(Component component)
    {
        // Only public instance fields of an engine Object type that are still null are filled.
        // Values set by field initializers are kept, and plain fields such as ints and strings are
        // skipped.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType;
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type) || field.GetValue(component) != null)
            {
                continue;
            }
            object value;
            // The object's own component comes first: an Animator field on Fade takes Fade's
            // Animator.
            if (typeof(Component).IsAssignableFrom(type) && component.gameObject.GetComponent(type) != null)
            {
                value = component.gameObject.GetComponent(type);
            }
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // Names match without regard to case across all objects, and the first one found
                // wins. A field called fade of type GameObject gets the object Fade; a name with
                // no object makes a new one.
                GameObject obj = Engine.objects.FirstOrDefault(o => string.Equals(o.name, field.Name, StringComparison.OrdinalIgnoreCase)) ?? new GameObject(field.Name);
                // For a component type, the found object's existing component is used, or one is
                // added to it.
                value = type == typeof(GameObject) ? obj : obj.GetComponent(type) ?? obj.AddComponent(type);
            }
            else
            {
                // Other engine Objects, such as an AudioClip, Material or Font, are made blank
                // through their parameterless constructor and named after the field.
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = field.Name;
                value = asset;
            }
            field.SetValue(component, value);
        }
    }

    /// <summary>
    /// The scene's name, each shown object with what its components show, then the banners.
    /// </summary>
    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + Engine.scene);
        // Lists only objects that are active themselves, in list order. Components of other kinds
        // add nothing, leaving just the name.
        foreach (GameObject obj in Engine.objects.Where(o => o.activeSelf))
        {
            List<string> parts = new List<string>();
            foreach (Component component in obj.GetComponents<Component>())
            {
                switch (component)
                {
                    case TMP_Text text:
                        float alpha = text.canvasRenderer.GetAlpha();
                        // The alpha is read at the current time and may be mid-fade. A fade from 1
                        // to 0 over 1 s, read 0.5 s in, prints "alpha 0.50".
                        parts.Add("\"" + text.text + "\"" + (alpha < 1 ? " alpha " + alpha.ToString("0.00") : ""));
                        break;
                    case TextMesh mesh:
                        parts.Add("\"" + mesh.text + "\"");
                        break;
                    case Image image:
                        parts.Add("image " + (image.enabled ? "enabled" : "disabled"));
                        break;
                    case Animator animator when animator.state != null:
                        parts.Add("animator " + animator.state);
                        break;
                    case AudioSource audio:
                        parts.Add("audio " + audio.state + " volume " + audio.volume);
                        break;
                }
            }
            output.WriteLine("  " + obj.name + (parts.Count > 0 ? ": " + string.Join("; ", parts) : ""));
        }
        output.WriteLine("banners: " + (admob.Admob.Instance().banners.Count > 0 ? string.Join(", ", admob.Admob.Instance().banners) : "none"));
    }
}
