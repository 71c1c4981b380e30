/*
 * Drives the book without the editor or a device. After setting invariant culture, UTF-8 output
 * and the prefs file, Main registers the splash and book builders as scenes 0 and 1, loads scene
 * 0, and then reads standard input one command per line. Input commands set fields on Input and
 * Engine and then advance the engine in fixed 0.02-second frames through Run, so scripts see a
 * press, a click or a key only while frames run. "tilt" and "menu" run no frame themselves. "show"
 * walks the active object tree and prints each object's position and the state of its components.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host of the book: it does the engine's and the editor's part, reads one command a line from standard
/// input (tap, drag, click, key, wait, tilt, menu, show) and prints the screen.
/// </summary>
public static class Program {
    /// <summary>
    /// Each Run step advances the engine by this much, so "wait 1" becomes 1 / 0.02 = 50 frames and
    /// "wait 0.5" becomes 25.
    /// </summary>
    const float FrameTime = 0.02f;

    public static void Main() {
        // Invariant culture makes "0.5" parse as one half and makes printed floats use a dot on
        // any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // UTF-8 lets Cyrillic texts such as the Russian title print as written.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        PlayerPrefs.Open("PlayerPrefs.txt");
        // The builders are stored by index before Load(0) asks for index 0.
        Engine.scenes[0] = Scenes.Splash;
        Engine.scenes[1] = Scenes.Book;
        Engine.Load(0);
        string line;
        // The loop ends at the end of input, or as soon as a frame has set Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            string[] words = line.Trim().Split(' ');
            // rest keeps everything after the command, inner spaces included, so "click
            // Button_Page_ 1" looks for the name "Button_Page_ 1".
            string rest = line.Trim().Substring(words[0].Length).Trim();
            // A word that does not parse becomes 0, since TryParse leaves 0 in its out argument on
            // failure.
            float[] n = words.Skip(1).Select(w => { float f; float.TryParse(w, out f); return f; }).ToArray();
            switch (words[0]) {
                case "tap":
                    // A tap is a press with no move steps, two frames in all; a drag takes 1 + 10
                    // + 1 = 12 frames.
                    Press(n[0], n[1], n[0], n[1], 0);
                    break;
                case "drag":
                    Press(n[0], n[1], n[2], n[3], 10);
                    break;
                case "click":
                    Click(rest);
                    break;
                case "key":
                    Engine.key = true;
                    Run(1);
                    break;
                case "wait":
                    Run((int)Math.Round(n[0] / FrameTime));
                    break;
                case "tilt":
                    // No frame runs here, so the new gravity is seen only once a later command
                    // runs frames.
                    SystemInfo.supportsGyroscope = true;
                    Input.gyro.gravity = new Vector3(n[0], n[1], 0);
                    break;
                case "menu":
                    RunContextMenu(rest);
                    break;
                case "show":
                    Show();
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
    }

    static void Run(int frames) {
        // Stops early once a frame sets Engine.quit, so no frame runs after the book has quit.
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Mouse button 0 goes down at the first point, moves there in even steps and goes up at the second.
    /// </summary>
    static void Press(float x1, float y1, float x2, float y2, int steps) {
        // The button goes down in its own frame at the start point before any move, and comes up
        // in a separate last frame at the end point.
        Input.mousePosition = new Vector3(x1, y1, 0);
        Engine.mouse = true;
        Run(1);
        for (int i = 1; i <= steps; i++) {
            // Step i of n moves the fraction i/n of the way, so "drag 0 0 10 0" visits x = 1, 2, …
            // 10; with zero steps the loop never runs and nothing divides by zero.
            Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, 0);
            Run(1);
        }
        Engine.mouse = false;
        Run(1);
    }

    static void Click(string name) {
        // Only an active object that has a Button qualifies, so a button inside a hidden panel
        // gives "no active button"; among several matches the first in Engine.objects wins.
        GameObject button = Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy && go.GetComponent<Button>() != null);
        if (button == null) {
            Console.WriteLine("no active button " + name);
            return;
        }
        // The chosen Button is handed to the engine and takes effect during the one frame run
        // next.
        Engine.click = button.GetComponent<Button>();
        Run(1);
    }

    /// <summary>
    /// The editor's context menu: runs the [ContextMenu] methods of the object's scripts.
    /// </summary>
    static void RunContextMenu(string name) {
        // Unlike Click, this takes the first object of that name even when it is inactive.
        GameObject target = Engine.objects.FirstOrDefault(go => go.name == name);
        if (target == null) {
            Console.WriteLine("no object " + name);
            return;
        }
        // Every method marked [ContextMenu] on every script of the object, looked up with
        // Engine.Flags, is invoked with no arguments.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            foreach (MethodInfo method in script.GetType().GetMethods(Engine.Flags))
                if (method.IsDefined(typeof(ContextMenu), true))
                    method.Invoke(script, null);
    }

    static void Show() {
        // Starts from root objects; the recursive overload prints each one's children beneath it.
        foreach (GameObject go in Engine.objects.Where(go => go.transform.parent == null).ToList())
            Show(go, "");
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(v => v.Key + "=" + v.Value)));
        Console.WriteLine("gravity " + Format(Physics2D.gravity));
    }

    static void Show(GameObject go, string indent) {
        // Returning here hides an inactive object's whole subtree, since its children are reached
        // only through it.
        if (!go.activeSelf)
            return;
        string line = indent + go.name + " " + Format(go.transform.position);
        foreach (Component c in go.GetComponents<Component>()) {
            var sprite = c as SpriteRenderer;
            var graphic = c as Graphic;
            var audio = c as AudioSource;
            var animator = c as Animator;
            if (sprite != null && sprite.enabled)
                line += " | sprite " + Name(sprite.sprite) + " alpha " + sprite.color.a + " order " + sprite.sortingOrder;
            if (graphic != null && graphic.enabled) {
                line += c is Text ? " | text \"" + ((Text)c).text + "\"" : " | image " + Name(((Image)c).sprite);
                // Colour is printed only when it differs from opaque white.
                if (!graphic.color.Equals(new Color(1, 1, 1, 1)))
                    line += " colour " + graphic.color.r + "," + graphic.color.g + "," + graphic.color.b + "," + graphic.color.a;
            }
            if (audio != null && audio.isPlaying)
                line += " | playing " + Name(audio.clip) + " volume " + audio.volume;
            else if (audio != null && audio.volume != 1)
                line += " | volume " + audio.volume;
            // played is reported and then cleared, so each show lists only clips recorded since
            // the previous one; animator triggers are cleared the same way, while bools stay and
            // show their current values.
            if (audio != null && audio.played.Count > 0)
                line += " | played " + string.Join(" ", audio.played.Select(Name));
            if (audio != null)
                audio.played.Clear();
            if (animator != null && animator.triggers.Count + animator.bools.Count > 0)
                line += " | animator " + string.Join(" ", animator.triggers.Concat(animator.bools.Select(b => b.Key + "=" + b.Value)));
            if (animator != null)
                animator.triggers.Clear();
            if (c is Button)
                line += " | button" + (((Button)c).interactable ? "" : " not interactable");
            if (c is Scrollbar)
                line += " | scrollbar " + ((Scrollbar)c).value;
            if (c is Dropdown)
                line += " | list " + string.Join("/", ((Dropdown)c).options.Select(o => o.text)) + " selected " + ((Dropdown)c).value;
            if (c is ParticleSystem)
                line += " | particles " + ((ParticleSystem)c).particleCount;
            if (c is Canvas && ((Canvas)c).worldCamera != null)
                line += " | canvas camera " + ((Canvas)c).worldCamera.name;
        }
        Console.WriteLine(line);
        // Each level of children adds two spaces of indent.
        foreach (Transform child in go.transform)
            Show(child.gameObject, indent + "  ");
    }

    static string Name(UnityEngine.Object o) {
        // A missing sprite or clip prints as "none".
        return o == null ? "none" : o.name;
    }

    static string Format(Vector3 v) {
        // Only x and y are shown, each rounded to two places: (1.234, -0.5, 0) prints as "(1.23,
        // -0.5)".
        return "(" + Math.Round(v.x, 2) + ", " + Math.Round(v.y, 2) + ")";
    }
}
