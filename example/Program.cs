// The start: loads the scene, then runs the frames and passes typed commands on as button presses, tilt and keys.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One frame step of a thirtieth of a second, so "wait 1" runs 30 frames and "wait 0.5" runs
    /// 15.
    /// </summary>
    public const float FrameSeconds = 1f / 30f;

    public static void Main()
    {
        bool quit = false;
        // The flag ends the loop once a script calls Application.Quit during a frame, and the
        // frame loop below checks it between frames too.
        Application.quitting += () => quit = true;
        GameController controller = Scene.Load();
        // A first frame runs Start on every active component before the opening printout.
        Engine.Frame(FrameSeconds);
        Print();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            int frames = 1;
            // The command word is matched case-sensitively against public instance methods
            // declared on GameController itself, so inherited methods never count as buttons.
            MethodInfo button = typeof(GameController).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (button != null)
            {
                // Each parameter receives its declared default value.
                button.Invoke(controller, button.GetParameters().Select(parameter => parameter.DefaultValue).ToArray());
            }
            else if (words[0] == "tilt" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float tilt))
            {
                // Tilt sets only x, and it stays until the next tilt command because no frame
                // clears it.
                Input.acceleration = new Vector3(tilt, 0f);
            }
            else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key))
            {
                // Held keys are cleared after each frame, so a key counts as held for exactly the
                // one frame this command runs.
                Input.heldKeys.Add(key);
            }
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                // A short wait can round to zero, and then no frame runs but the state is still
                // printed.
                frames = (int)Math.Round(seconds / FrameSeconds);
            }
            else
            {
                // An unknown or malformed command runs no frame and skips the printout.
                Console.WriteLine("Unknown command: " + line);
                continue;
            }
            for (int i = 0; i < frames && !quit; i++)
            {
                Engine.Frame(FrameSeconds);
                Input.heldKeys.Clear();
            }
            Print();
        }
        if (quit)
        {
            Console.WriteLine("The game quits.");
        }
    }

    /// <summary>
    /// Prints each active, enabled canvas as one line listing its shown children, then each tagged
    /// root object with its world position.
    /// </summary>
    static void Print()
    {
        Console.WriteLine("----");
        foreach (GameObject gameObject in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Canvas canvas = gameObject.GetComponent<Canvas>();
            if (canvas && canvas.enabled)
            {
                // A child is shown when it is active and its first Behaviour is enabled; text is
                // quoted on one line, images get a prefix, and anything else is bracketed.
                var shown = Enumerable.Range(0, gameObject.transform.childCount)
                    .Select(i => gameObject.transform.GetChild(i).gameObject)
                    .Where(element => element.activeInHierarchy && element.GetComponent<Behaviour>().enabled)
                    .Select(element => element.GetComponent<Text>() is Text text ? element.name + " \"" + text.text.Replace("\n", " ") + "\""
                        : element.GetComponent<Image>() ? "image " + element.name : "[" + element.name + "]");
                Console.WriteLine(gameObject.name + ": " + string.Join(", ", shown));
            }
            else if (gameObject.tag != "Untagged" && gameObject.transform.parent == null)
            {
                Console.WriteLine("  " + gameObject.tag + " " + gameObject.name + " " + gameObject.transform.position);
            }
        }
    }
}
