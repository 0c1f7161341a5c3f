// The host example: does the engine's part for one of the game's scripts and no more. A scene
// with one GameObject holding that script and what it needs there, set as a scene's inspector
// would; Start before the first frame; then a line of standard input a step (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
    /// <summary>
    /// The one object the script is added to; the components the constructor adds (Collider,
    /// AudioSource and any that the script's RequireComponent names) are found through it, so
    /// script.audio and script.guiTexture work.
    /// </summary>
    public readonly GameObject gameObject = new GameObject();

    public readonly MonoBehaviour script;

    /// <summary>
    /// The same list object is handed to the Observer, so notifications it hears land here; Run
    /// clears it before each step, so a step reports only its own notifications.
    /// </summary>
    readonly List<string> heard = new List<string>();

    /// <summary>
    /// Makes Send deliver Start once, just before the first message, rather than in the
    /// constructor, so "set" lines sent before the first frame are in place when Start runs.
    /// </summary>
    bool started;

    public Host(string scriptName)
    {
        // Scripts are looked up in the assembly that defines Menu. A missing name becomes "?",
        // which names no type, so GetType returns null and the check below throws the same
        // ArgumentException as an unknown name.
        var type = typeof(Menu).Assembly.GetType(scriptName ?? "?");
        if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
            throw new ArgumentException("unknown script: " + scriptName);
        // Set before the script is added, so anything it reads from Screen sees 1280x720, the size
        // the tests' click positions assume; the stub's Screen starts at 0 by 0.
        Screen.SetResolution(1280, 720, false);
        script = (MonoBehaviour)gameObject.AddComponent(type);
        // Only a non-public instance OnTriggerEnter matches these flags; such a script also gets a
        // Collider on its object.
        if (type.GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic) != null)
            gameObject.AddComponent<Collider>();
        // GetFields returns public fields only, so just those are filled, as an inspector would. A
        // Texture2D field named PickupTexture gets a texture named PickupTexture, which State
        // prints as "texture PickupTexture". Fields named posx, posy, wid and heig get 4, the
        // value the touch-button tests are built on.
        foreach (var field in type.GetFields())
        {
            if (field.FieldType == typeof(Texture2D))
                field.SetValue(script, new Texture2D { name = field.Name });
            else if (field.FieldType == typeof(AudioClip))
            {
                // Each AudioClip field adds one more AudioSource; script.audio returns the first
                // one found.
                gameObject.AddComponent<AudioSource>();
                field.SetValue(script, new AudioClip { name = field.Name });
            }
            else if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle());
            else if (field.FieldType == typeof(GUISkin))
                field.SetValue(script, new GUISkin());
            else if (new[] { "posx", "posy", "wid", "heig" }.Contains(field.Name))
                field.SetValue(script, 4f);
        }
        // The Observer sits on its own GameObject, so the Update, OnGUI and trigger messages sent
        // to the script's object never reach it.
        var observer = new GameObject().AddComponent<Observer>();
        observer.heard = heard;
        // The default center is static, so each Host registers one more observer in the same
        // process, and each observer writes into its own host's list.
        foreach (var name in new[] { "Pickupz", "Pickupzn", "SwapNext" })
            NotificationCenter.DefaultCenter().AddObserver(observer, name);
    }

    /// <summary>
    /// Returns 2 when the script name is unknown and 0 once input ends or the script asks to quit.
    /// </summary>
    public static int Main(string[] args)
    {
        Host host;
        try
        {
            host = new Host(args.FirstOrDefault());
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message);
            return 2;
        }
        string line;
        // quitting is checked before each read, so no line is read after a step that called
        // Application.Quit.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
            foreach (var printed in host.Run(line))
                Console.WriteLine(printed);
        return 0;
    }

    // Runs one line and returns what it printed: what the last pass drew, then what the engine
    // was asked to do.
    public List<string> Run(string line)
    {
        // Empty words are dropped, so "click  640 360" with two spaces still gives three words.
        var step = Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (step == null)
            return new List<string> { "not understood: " + line };
        var before = State().ToList();
        // Taken before the step, so clips played during it are read from this same source.
        var source = script.audio;
        source?.played.Clear();
        Application.openedURL = null;
        GUI.drawn.Clear();
        heard.Clear();
        step();
        // Pass clears GUI.drawn before each OnGUI, so this lists only the last pass. For a click,
        // that is the Repaint pass after the MouseDown, which shows the state the click left.
        var printed = GUI.drawn.Select(control => $"{control.kind} {control.rect} {control.text}").ToList();
        printed.AddRange(State().Except(before));
        if (Application.openedURL != null)
            printed.Add("opened " + Application.openedURL);
        // Scripts with no AudioSource give a null source, so nothing is added.
        printed.AddRange(source?.played.Select(clip => "played " + clip.name) ?? new string[0]);
        if (Application.quitting)
            printed.Add("quit");
        printed.AddRange(heard);
        return printed;
    }

    /// <summary>
    /// The key is the first word joined to the word count: "click 640 360" gives "click3", and an
    /// empty line gives "0", which matches no case. Words are parsed here and only the action runs
    /// later, so a bad number, an unknown enum name or a missing field returns null and Run prints
    /// "not understood". For "set nofield 1", GetField returns null and reading FieldType throws
    /// NullReferenceException.
    /// </summary>
    Action Parse(string[] words)
    {
        try
        {
            switch (words.FirstOrDefault() + words.Length)
            {
                case "set3":
                    var field = script.GetType().GetField(words[1]);
                    // The value is converted once, here, to the field's own type, so "false"
                    // becomes a bool for a bool field.
                    var value = Convert.ChangeType(words[2], field.FieldType);
                    return () => field.SetValue(script, value);
                case "screen3":
                    int width = int.Parse(words[1]), height = int.Parse(words[2]);
                    return () => Screen.SetResolution(width, height, false);
                case "frame1":
                    return () => { Send("Update"); Pass(new Event { type = EventType.Repaint }); };
                case "click3":
                    var click = new Event { type = EventType.MouseDown, mousePosition = new Vector2(float.Parse(words[1]), float.Parse(words[2])) };
                    // The MouseDown pass lets the control under the point act and use the event;
                    // the Repaint pass that follows draws the result.
                    return () => { Pass(click); Pass(new Event { type = EventType.Repaint }); };
                case "touch4":
                    var touch = new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])), phase = Enum.Parse<TouchPhase>(words[3]) };
                    // The touch is visible only during this Update and removed afterwards, so a
                    // later "frame" sees no touches.
                    return () => { Input.touches = new[] { touch }; Send("Update"); Input.touches = new Touch[0]; };
                case "enter1":
                    // The Collider passed is a bare one on no GameObject.
                    return () => Send("OnTriggerEnter", new Collider());
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is NullReferenceException)
        {
        }
        return null;
    }

    void Pass(Event input)
    {
        // GUI's click check reads Event.current, so it must be set before OnGUI runs.
        Event.current = input;
        GUI.drawn.Clear();
        Send("OnGUI");
    }

    void Send(string message, object value = null)
    {
        if (!started)
            script.SendMessage("Start");
        started = true;
        script.SendMessage(message, value);
    }

    IEnumerable<string> State()
    {
        // LoadLevel by index clears the name, so the name shows only after a load by name; before
        // any load this prints "level -1".
        yield return "level " + (Application.loadedLevelName ?? Application.loadedLevel.ToString());
        yield return "volume " + AudioListener.volume;
        yield return "quality " + QualitySettings.GetQualityLevel();
        // Only scripts with a GUITexture on their object print texture and inset lines.
        if (script.guiTexture != null)
        {
            yield return "texture " + script.guiTexture.texture?.name;
            yield return "inset " + script.guiTexture.pixelInset;
        }
    }
}

// Listens, as the game's other objects would, to what the touch buttons post.
public class Observer : MonoBehaviour
{
    /// <summary>
    /// Set by Host to its own list right after the Observer is added.
    /// </summary>
    public List<string> heard;

    void Pickupz() => heard.Add("notification Pickupz");

    void Pickupzn() => heard.Add("notification Pickupzn");

    void SwapNext() => heard.Add("notification SwapNext");
}
