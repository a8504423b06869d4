// The example: does Unity's part and is the program's start. It builds scene SCENE of the build
// list (Scenes.cs) and turns the commands typed on standard input into frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The scene index comes from the first argument, or 0 when none is given, which is Main Menu
    /// by Scenes.Register's order; an argument that is not a number makes int.Parse throw before
    /// anything runs.
    /// </summary>
    public static void Main(string[] args) => Run(args.Length > 0 ? int.Parse(args[0]) : 0, Console.In);

    public static void Run(int scene, TextReader input)
    {
        // Reset must come before Register, because Reset empties the build list and the resources;
        // registering first would leave LoadScene nothing to load.
        Host.Reset();
        Scenes.Register();
        // This only marks the scene as pending; nothing is built until the end of the next frame.
        SceneManager.LoadScene(scene);
        // the first frame loads the scene, the second is the scene's own first
        Host.RunFrame();
        Host.RunFrame();
        string line;
        // Reading stops at the end of input, or once a script has called Application.Quit, checked
        // between lines.
        while (!Application.quitRequested && (line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines whose first word starts with # are skipped, so a command file
            // can carry remarks.
            if (words.Length > 0 && !words[0].StartsWith("#"))
                Command(words);
        }
    }

    static void Command(string[] words)
    {
        string rest = string.Join(" ", words.Skip(1));
        GameObject target = null;
        // click and mouse both need a target object; when it is not found, a notice is printed and
        // no frame runs.
        if (words[0] == "click" || words[0] == "mouse")
        {
            // "click Name Method [arg]" puts the name second, while "mouse down Name" puts it
            // third.
            string name = words[words[0] == "mouse" ? 2 : 1];
            target = GameObject.Find(name);
            if (target == null)
            {
                Console.WriteLine("No active object named " + name);
                return;
            }
        }
        switch (words[0])
        {
            case "press":
                // Each key is down for exactly one frame, since the frame run here ends by
                // clearing pressed keys.
                foreach (string key in words.Skip(1))
                    Input.Press(Enum.Parse<KeyCode>(key));
                Host.RunFrame();
                break;
            case "hold":
            case "release":
                // No frame runs here; the key stays held for every later frame until a matching
                // release.
                Input.Hold(Enum.Parse<KeyCode>(rest), words[0] == "hold");
                break;
            case "axis":
                // Everything between the command and the last word is the axis name, so "axis
                // Mouse X 0.5" sets "Mouse X" to 0.5, and the value stays until it is set again.
                Input.SetAxis(string.Join(" ", words.Skip(1).SkipLast(1)), float.Parse(words.Last(), CultureInfo.InvariantCulture));
                break;
            case "wait":
                // Seconds become frames at 60 a second, rounded: "wait 1.5" runs 90 frames, and
                // "wait 0.01" rounds 0.6 up to 1.
                for (int frame = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 60); frame > 0 && !Application.quitRequested; frame--)
                    Host.RunFrame();
                break;
            case "click":
                // The third word is the method and the optional fourth its argument, which is null
                // when absent.
                Click(target, words[2], words.Skip(3).FirstOrDefault());
                Host.RunFrame();
                break;
            case "mouse":
                // Any word but "down" sends OnMouseUp.
                target.SendMessage(words[1] == "down" ? "OnMouseDown" : "OnMouseUp");
                Host.RunFrame();
                break;
            case "show":
                Show(rest);
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
    }

    // what a UI event does: calls the public method on the object's component that has it
    static void Click(GameObject target, string method, string arg)
    {
        // Only the first script found that has a public method of that name is called; if none has
        // it, nothing happens.
        foreach (MonoBehaviour script in target.GetComponentsInChildren<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method);
            if (m == null)
                continue;
            // Every parameter gets the same argument converted to its type. A missing argument is
            // null, which Convert.ChangeType accepts only for reference types.
            object[] args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try
            {
                // DoNotWrapExceptions makes the log show the method's own exception rather than a
                // TargetInvocationException.
                m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return;
        }
    }

    static void Show(string prefix)
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // Inactive objects are listed too, and an empty prefix matches every name, so a bare
        // "show" lists the whole scene.
        foreach (GameObject g in Host.SceneObjects.Where(g => g.name.StartsWith(prefix)))
        {
            string line = g.name + " [" + g.tag + "] " + (g.activeInHierarchy ? "active " : "inactive ") + g.transform.position + " " + g.transform.rotation.eulerAngles;
            if (g.GetComponent<Text>() is Text text)
                line += " text \"" + text.text + "\"";
            if (g.GetComponent<Slider>() is Slider slider)
                line += " slider " + slider.value.ToString(CultureInfo.InvariantCulture);
            if (g.GetComponent<Image>() is Image image)
                line += " image " + image.sprite?.name;
            if (g.GetComponent<AudioSource>() is AudioSource audio)
                line += audio.isPlaying ? " audio playing" : " audio stopped";
            Console.WriteLine(line);
        }
        foreach (string label in GUI.labels)
            Console.WriteLine("label \"" + label + "\"");
        // The mixer lines appear in any scene once Main Menu has been built; F2 prints a value of
        // 0 as "0.00 dB".
        foreach (string parameter in new[] { "Master", "Music" })
            if (Scenes.mixer != null && Scenes.mixer.GetFloat(parameter, out float value))
                Console.WriteLine("mixer " + parameter + " " + value.ToString("F2", CultureInfo.InvariantCulture) + " dB");
        Console.WriteLine("cursor " + Cursor.lockState);
    }
}
