/*
 * Drives the scripts from the command line. Start registers two scene builders as the build list
 * and loads scene 0. Main then reads one command a line, and Run turns each into one or more
 * Engine.Frame calls. Print writes the state of every active object after each command. All state
 * is held in statics shared with the stubs and the tests: Engine.objects holds the loaded scene,
 * Input holds the current frame's taps, and SceneManager and CameraDevice.Instance hold the scene
 * index and the focus mode. Start has to come first, since before it Engine.objects is empty and
 * loadedScene is -1.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Does the engine's part for the scripts: registers the two scenes of the build list, laid out as
/// the scripts expect, loads scene 0, then takes one command a line from standard input and prints
/// the loaded scene's state after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// The seconds a bare "frame" command lets pass; each frame moves the time of every playing
    /// AudioSource on by this much.
    /// </summary>
    const float FrameLength = 0.1f;

    public static void Main()
    {
        // Loading builds scene 0's objects but runs no frame, so the first Print shows objects
        // whose scripts have not had Start called yet.
        Start();
        Print();
        string line;
        // ReadLine gives null at the end of input, which ends the loop; blank lines run no frame
        // and print nothing.
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length > 0)
            {
                Console.WriteLine("> " + line);
                Run(line);
                Print();
            }
        }
    }

    public static void Start()
    {
        SceneManager.buildList = new Action[] { BuildStartScreen, BuildGuide };
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// click NAME, TYPE.METHOD [ARG], frame [SECONDS], touch, or drag NAME VALUE. Taps take frames of
    /// no length; only frame lets time pass.
    /// </summary>
    public static void Run(string command)
    {
        // Only the first space splits, so rest keeps any later spaces: "drag Slider (2) 0.75"
        // gives verb "drag" and rest "Slider (2) 0.75". A command with no space leaves rest null.
        int space = command.IndexOf(' ');
        string verb = space < 0 ? command : command.Substring(0, space);
        string rest = space < 0 ? null : command.Substring(space + 1);
        switch (verb)
        {
            case "click":
                // The tap runs inside a zero-second frame, after pending Start calls and before
                // Update. Find only sees active objects, so naming a hidden or missing button
                // throws NullReferenceException.
                Engine.Frame(0f, () => GameObject.Find(rest).GetComponent<Button>().onClick.Invoke());
                break;
            case "frame":
                // The invariant culture makes "0.6" parse the same whatever the machine's locale.
                Engine.Frame(rest == null ? FrameLength : float.Parse(rest, CultureInfo.InvariantCulture), null);
                break;
            case "touch":
                // Update sees this one Began touch only in this frame, because Frame clears
                // Input.touches at its end.
                Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
                Engine.Frame(0f, null);
                break;
            case "drag":
                // The last space splits name from value, so names with spaces work. The value is
                // set between two frames: the first sees the press and the selection, the second
                // sees the release with the new value. The selection is not cleared afterwards.
                int last = rest.LastIndexOf(' ');
                GameObject selected = GameObject.Find(rest.Substring(0, last));
                EventSystem.current.currentSelectedGameObject = selected;
                Input.mouseButtonDown = true;
                Engine.Frame(0f, null);
                selected.GetComponent<Slider>().value = float.Parse(rest.Substring(last + 1), CultureInfo.InvariantCulture);
                Input.mouseButtonUp = true;
                Engine.Frame(0f, null);
                break;
            default:
                // Any other verb is read as TYPE.METHOD and called as a tap in a zero-second
                // frame.
                Engine.Frame(0f, () => Call(verb, rest));
                break;
        }
    }

    /// <summary>
    /// What a listener set in the Inspector does: calls the public METHOD of the script TYPE in the
    /// loaded scene. AudioManager and AnimatorManager are plain classes, new for each call.
    /// </summary>
    static void Call(string typeAndMethod, string argument)
    {
        // GetType with true throws for an unknown type name; a name without a dot fails at
        // parts[1].
        string[] parts = typeAndMethod.Split('.');
        Type type = typeof(ButtonEvent).Assembly.GetType(parts[0], true);
        object target = null;
        if (typeof(Component).IsAssignableFrom(type))
        {
            // The first object in creation order that holds the component is used, whether it is
            // active or not; when none holds it, this throws NullReferenceException.
            target = Engine.objects.Find(o => o.GetComponent(type) != null).GetComponent(type);
        }
        else
        {
            // A new instance is made through the parameterless constructor, so no state carries
            // over from one call to the next.
            target = Activator.CreateInstance(type);
        }
        object[] arguments = argument == null ? null : new object[] { argument };
        // The argument goes in as a single string, or as no arguments when there is none.
        // DoNotWrapExceptions lets an exception thrown by the method surface as itself rather than
        // as a TargetInvocationException.
        type.GetMethod(parts[1]).Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    static void Print()
    {
        Console.WriteLine("scene " + SceneManager.loadedScene);
        // Objects are printed in creation order; an object that is inactive itself or under an
        // inactive parent is skipped.
        foreach (GameObject o in Engine.objects)
        {
            if (!o.activeInHierarchy)
            {
                continue;
            }
            string line = "  " + o.name;
            AudioSource source = o.GetComponent<AudioSource>();
            if (source != null)
            {
                line += string.Format(CultureInfo.InvariantCulture, " | clip {0} {1} time {2:0.##} loop {3}", source.clip?.name ?? "-", source.isPlaying ? "playing" : "stopped", source.time, source.loop);
            }
            Animator animator = o.GetComponent<Animator>();
            if (animator != null)
            {
                line += " | triggers " + string.Join(",", animator.triggers);
            }
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                // Text longer than 12 characters is cut, so a 20-character text prints its first
                // 12 followed by "...".
                line += " | text " + (text.text == null || text.text.Length <= 12 ? text.text : text.text.Substring(0, 12) + "...");
            }
            Image image = o.GetComponent<Image>();
            if (image != null)
            {
                line += image.sprite == null ? " | sprite -" : " | sprite " + image.sprite.texture.name + " " + image.sprite.rect.width + "x" + image.sprite.rect.height;
            }
            Slider slider = o.GetComponent<Slider>();
            if (slider != null)
            {
                line += string.Format(CultureInfo.InvariantCulture, " | value {0:0.##}", slider.value);
            }
            Camera camera = o.GetComponent<Camera>();
            if (camera != null)
            {
                line += " | depth " + camera.depthTextureMode;
            }
            Console.WriteLine(line);
        }
        // The focus mode belongs to a static instance, so it survives scene loads.
        Console.WriteLine("focus " + CameraDevice.Instance.focusMode);
    }

    static void BuildStartScreen()
    {
        // Scene 0 holds only one object, which carries both the Button and the SwitchScene script.
        GameObject button = new GameObject("Button");
        button.AddComponent<Button>();
        button.AddComponent<SwitchScene>();
    }

    static void BuildGuide()
    {
        // The creation order here is also the order of Start calls and of Find results.
        GameObject camera = new GameObject("ARCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraPoint>();
        camera.AddComponent<EnableDepthBuffer>();
        GameObject target = new GameObject("ImageTarget");
        target.AddComponent<DefaultTrackableEventHandler>();
        new GameObject("heb_main").AddComponent<Animator>();
        Child(new GameObject("MainPlane") { tag = "MainPlane" }, "backButton").AddComponent<Button>();

        GameObject menu = new GameObject("GameObject") { tag = "GameObject" };
        ButtonEvent buttonEvent = menu.AddComponent<ButtonEvent>();
        // When the file is missing, Load returns null and the clip stays null.
        menu.AddComponent<AudioSource>().clip = Resources.Load("music/俄式风情园") as AudioClip;
        foreach (string panel in new[] { "gaikuang", "xianlu", "fall" })
        {
            Child(menu, panel).SetActive(false);
        }

        // The audio script's fields are set directly, as the Inspector would set them.
        GameObject canvas = new GameObject("Canvas_player");
        buttonEvent.Canvas_player = canvas;
        audio player = canvas.AddComponent<audio>();
        canvas.AddComponent<AudioSource>();
        player.player = Child(canvas, "play");
        player.pause = Child(canvas, "pause");
        player.pause.SetActive(false);
        player.processScroll = Child(canvas, "Slider (2)").AddComponent<Slider>();
        string[] pages = { "冰雪艺术馆", "丁香园", "水阁云天" };
        player.planes = new GameObject[3];
        player.impact = new AudioClip[3];
        for (int page = 0; page < 3; page++)
        {
            player.planes[page] = Child(canvas, "plane" + page);
            // Only page 1 starts visible; impact[page] is loaded from the file named after that
            // page.
            player.planes[page].SetActive(page == 1);
            player.impact[page] = Resources.Load("music/" + pages[page]) as AudioClip;
        }
        Child(canvas, "audioImage", "audioImage").AddComponent<Image>();
        Child(canvas, "audioText", "audioText").AddComponent<Text>();
        Child(canvas, "audioTextName", "audioTextName").AddComponent<Text>();
        player.canvas = canvas;
        player.aim = target;
        player.hidePai = new[] { target };
        // Hiding the canvas last leaves each child's activeSelf true but makes their
        // activeInHierarchy false, so Find misses all of them.
        canvas.SetActive(false);

        new GameObject("musicSourse") { tag = "musicSourse" }.AddComponent<AudioSource>();
        new GameObject("musicSourseButton") { tag = "musicSourseButton" }.AddComponent<AudioSource>();
        new GameObject("foodAnimator") { tag = "foodAnimator" }.AddComponent<Animator>();
    }

    /// <summary>
    /// The default tag matches the one a new GameObject already has.
    /// </summary>
    static GameObject Child(GameObject parent, string name, string tag = "Untagged")
    {
        GameObject child = new GameObject(name) { tag = tag };
        child.transform.SetParent(parent.transform);
        return child;
    }
}
