// The start: does the host's part of Unity's player. It builds the game's scenes (Scenes.cs), runs
// the frames, takes typed commands as the player's input and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;

public static class Game
{
    /// <summary>
    /// With exactly the two arguments "--scene" and a number, play starts at that scene, and
    /// otherwise at scene 0. After that, each line read from standard input is run as one command
    /// until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length == 2 && args[0] == "--scene" ? int.Parse(args[1]) : 0);
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>
    /// The builder is set on Engine before the scene is loaded. One frame is then played, so the
    /// loaded scene has run a frame before the first command is read.
    /// </summary>
    public static void Start(int scene)
    {
        Engine.build = Scenes.Build;
        Engine.Load(scene);
        Play(1);
    }

    // One command; a line that can't be read changes nothing.
    public static void Run(string line)
    {
        // Repeated spaces give no empty words. A blank line has zero words, so it reaches the
        // default case and is reported like any other unreadable line.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length > 0 ? w[0] : "")
            {
                case "wait" when w.Length == 2: Play(Frames(w[1])); break;
                case "hold" when w.Length == 3: Play(Frames(w[2]), Keys(w[1])); break;
                case "press" when w.Length == 2: Play(1, Keys(w[1])); break;
                // The typed number is divided by 10, so "scroll -1" puts -0.1 on the wheel axis
                // for one frame.
                case "scroll" when w.Length == 2: Input.axes["Mouse ScrollWheel"] = Number(w[1]) / 10; Play(1); break;
                case "look" when w.Length == 3:
                    Input.axes["Mouse X"] = Number(w[1]);
                    Input.axes["Mouse Y"] = Number(w[2]);
                    Play(1);
                    break;
                // Both names go through Find, so an unknown name throws ArgumentException and no
                // frame is played.
                case "touch" when w.Length == 3: Engine.Touch(Find(w[1]), Find(w[2])); Play(1); break;
                case "part" when w.Length == 3: Engine.Part(Find(w[1]), Find(w[2])); Play(1); break;
                case "click" when w.Length == 2: Click(w[1]); break;
                case "show" when w.Length == 1: Show(); break;
                default: throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
            // A command can fail after setting an axis, for example "look 5 x" sets Mouse X before
            // parsing x throws. Clearing the axes here stops that value from reaching the next
            // command's frames.
            Input.axes.Clear();
            Console.Error.WriteLine("can't read: " + line);
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse with a dot whatever the machine's locale is.
    /// </summary>
    static float Number(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    /// <summary>
    /// Seconds become the nearest whole number of Engine.step frames. A value that rounds to zero
    /// or below makes Play run no frame.
    /// </summary>
    static int Frames(string seconds) => (int)Math.Round(Number(seconds) / Engine.step);
    /// <summary>
    /// "W+LeftShift" gives two keys. An unknown key name makes Enum.Parse throw ArgumentException,
    /// which Run reports.
    /// </summary>
    static KeyCode[] Keys(string keys) => keys.Split('+').Select(Enum.Parse<KeyCode>).ToArray();

    /// <summary>
    /// FindLast picks the newest object with that name, such as the latest "bullet(Clone)".
    /// </summary>
    static GameObject Find(string name) =>
        Engine.objects.FindLast(o => o.name == name) ?? throw new ArgumentException(name);

    // Frames with these keys held, pressed in the first one.
    static void Play(int frames, params KeyCode[] keys)
    {
        // Keys go into both sets, but down is emptied after the first frame, so a key counts as
        // pressed once and as held for every frame. Axes set before the call likewise last one
        // frame.
        Input.held.UnionWith(keys);
        Input.down.UnionWith(keys);
        for (int f = 0; f < frames; f++)
        {
            Engine.Frame();
            Input.down.Clear();
            Input.axes.Clear();
        }
        // Everything is cleared after the loop too, so nothing carries into the next command, even
        // when no frame ran.
        Input.held.Clear();
        Input.down.Clear();
        Input.axes.Clear();
    }

    // A menu button: a public method of the scene's gameManeger; then the frame that shows what it did.
    static void Click(string method)
    {
        var m = typeof(gameManeger).GetMethod(method);
        // An unknown name leaves m null, so DeclaringType is null and the check fails. Public
        // methods that gameManeger only inherits, such as ToString, are turned away by the same
        // check.
        if (m?.DeclaringType != typeof(gameManeger)) throw new FormatException();
        try
        {
            // An exception thrown inside the menu method arrives wrapped in
            // TargetInvocationException. Only the inner one is printed, and the two frames are
            // still played.
            m.Invoke(UnityEngine.Object.FindObjectOfType<gameManeger>(), null);
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine(e.InnerException);
        }
        Play(2);
    }

    /// <summary>
    /// Position is printed only away from the origin, and facing only when forward turns off +z.
    /// Text and helspoint are added only for objects that have those components, and the shared
    /// static state follows on the last two lines.
    /// </summary>
    public static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (var o in Engine.objects)
        {
            var line = o.name + (o.activeSelf ? " on" : " off");
            if (o.transform.position.magnitude > 0) line += " at " + o.transform.position;
            if (o.transform.forward.z < 0.9999f) line += " facing " + o.transform.forward;
            if (o.GetComponent<TMP_Text>() is TMP_Text t) line += $" text \"{t.text}\"";
            if (o.GetComponent<miniganturel>() is miniganturel m) line += " helspoint " + m.helspoint;
            Console.WriteLine(line);
        }
        Console.WriteLine($"charge {batery.charge} power {energycontroler.power} alarmpower {energycontroler.alarmpower} " +
                          $"turelactive {batery.turelactive} generatorwork {batery.generatorwork}");
        Console.WriteLine($"helspoint {playerController.helspoint} kills {gameManeger.kills} timeScale {Time.timeScale} " +
                          $"cursor {Cursor.lockState} visible {Cursor.visible}");
    }
}
