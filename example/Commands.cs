/*
 * Turns each typed line into engine input or a query, and advances the simulated frame loop as far
 * as the command needs. Do splits the line, dispatches on its first word and reports bad or
 * missing arguments with the help text. The move, press, click and wait commands drive FrameLoop
 * through Input or button listeners. The look and inspect commands read the scene through
 * FrameLoop.objects without stepping it. Find serves both click and inspect, and Value formats
 * field values recursively for Inspect; every reply is text ending in a newline, or empty.
 */
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands, one a line; each runs the frame loop as long as it says and gives back what
/// it has to show.
/// </summary>
public static class Commands {

    public const string help = "Commands: move X Y SECONDS, press NAME, click NAME, wait SECONDS, look, inspect NAME, quit";

    public static string Do(string line) {
        // Empty entries are dropped, so repeated spaces are allowed and "move  1 0 2" still gives
        // four words; a blank or all-space line gives none.
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return "";
        }
        try {
            // Arguments are read by position: a missing one throws IndexOutOfRangeException and a
            // non-number throws FormatException. Extra words are ignored.
            switch (words[0]) {
                case "move":
                    Input.SetAxis("Horizontal", Number(words[1]));
                    Input.SetAxis("Vertical", Number(words[2]));
                    FrameLoop.Run(Number(words[3]));
                    // Both axes go back to zero after the run, so a move never carries into a
                    // later wait or press.
                    Input.SetAxis("Horizontal", 0);
                    Input.SetAxis("Vertical", 0);
                    return "";
                case "press":
                    Input.PressButton(words[1]);
                    // A single step follows the press, where move and wait run for a length of
                    // time.
                    FrameLoop.Step();
                    return "";
                case "click":
                    return Click(words[1]);
                case "wait":
                    FrameLoop.Run(Number(words[1]));
                    return "";
                case "look":
                    return Look();
                case "inspect":
                    // Find runs twice here, once to test for a missing name and once to get the
                    // object for Inspect.
                    return Find(words[1]) == null ? "no object named " + words[1] + "\n" : Inspect(Find(words[1]));
                case "quit":
                    Application.Quit();
                    return "";
            }
        }
        catch (System.Exception exception) when (exception is System.IndexOutOfRangeException || exception is System.FormatException) {
            // Only these two exceptions become the usage line; any other exception thrown by a
            // script during the frames reaches the caller.
            return "usage: " + help + "\n";
        }
        // Reached only when the first word matches no case.
        return "unknown command: " + words[0] + "\n";
    }

    /// <summary>
    /// The live object of that name, active or not.
    /// </summary>
    public static GameObject Find(string name) {
        // Inactive objects are searched too, and when names repeat the earliest made wins; objects
        // destroyed at the end of a step are no longer listed.
        return FrameLoop.objects.Find(gameObject => gameObject.name == name);
    }

    static float Number(string word) {
        // The invariant culture makes "0.5" parse the same everywhere, while "0,5" throws
        // FormatException, which Do reports as usage.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Clicks only a button that can be seen and is interactable, then lets one step pass.
    /// </summary>
    static string Click(string name) {
        GameObject target = Find(name);
        if (target == null) {
            return "no object named " + name + "\n";
        }
        // The checks run in this order, so a hidden non-button reports "not a button", and a
        // hidden button reports "hidden" before its interactable flag is read.
        if (target.GetComponent<Button>() == null) {
            return name + " is not a button\n";
        }
        if (!target.activeInHierarchy) {
            return name + " is hidden\n";
        }
        if (!target.GetComponent<Button>().interactable) {
            return name + " can't be clicked now\n";
        }
        // The listeners are invoked directly, then one step gives the scripts a frame after them.
        target.GetComponent<Button>().onClick.Invoke();
        FrameLoop.Step();
        return "";
    }

    static string Look() {
        StringBuilder shown = new StringBuilder();
        foreach (GameObject gameObject in FrameLoop.objects) {
            // Only objects visible in the hierarchy are listed, in creation order, and each gets
            // one suffix per kind of component it carries, so a button with text shows both.
            if (gameObject.activeInHierarchy) {
                shown.Append(gameObject.name + " at " + gameObject.transform.position);
                if (gameObject.GetComponent<TextMeshProUGUI>() != null) {
                    shown.Append(": \"" + gameObject.GetComponent<TextMeshProUGUI>().text + "\"");
                }
                if (gameObject.GetComponent<Slider>() != null) {
                    shown.Append(": " + gameObject.GetComponent<Slider>().value + " of " + gameObject.GetComponent<Slider>().maxValue);
                }
                if (gameObject.GetComponent<Button>() != null) {
                    shown.Append(gameObject.GetComponent<Button>().interactable ? ": can be clicked" : ": can't be clicked");
                }
                if (gameObject.GetComponent<Animator>() != null) {
                    shown.Append(": playing " + (gameObject.GetComponent<Animator>().state ?? "nothing") + ", last trigger " + (gameObject.GetComponent<Animator>().trigger ?? "none"));
                }
                shown.Append('\n');
            }
        }
        return shown.ToString();
    }

    /// <summary>
    /// The public and serialized fields of each component, as the engine's inspector shows them.
    /// </summary>
    static string Inspect(GameObject gameObject) {
        StringBuilder shown = new StringBuilder(gameObject.name + " (tag " + gameObject.tag + (gameObject.activeInHierarchy ? ", active)\n" : ", inactive)\n"));
        foreach (Component component in gameObject.GetComponents<Component>()) {
            shown.Append("  " + component.GetType().Name + "\n");
            // The walk goes from the concrete type up through its bases and stops before
            // Component, so the gameObject and transform properties are left out. DeclaredOnly
            // keeps a base field from being listed once per level.
            for (System.Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    // Non-public fields appear only with SerializeField, and only public
                    // properties are listed below.
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField))) {
                        shown.Append("    " + field.Name + " = " + Value(field.GetValue(component)) + "\n");
                    }
                }
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
                    shown.Append("    " + property.Name + " = " + Value(property.GetValue(component)) + "\n");
                }
            }
        }
        return shown.ToString();
    }

    static string Value(object value) {
        // Object is the engine's type, whose == treats a destroyed object as null, so a reference
        // to a destroyed enemy prints None. A component with a null name prints its object's name.
        if (value is Object named) {
            return named == null ? "None" : named.name ?? ((Component)named).gameObject.name;
        }
        // Lists and arrays are formatted item by item by the same rules, giving output such as
        // [Enemy1, None].
        if (value is IList list) {
            string[] items = new string[list.Count];
            for (int i = 0; i < list.Count; i++) {
                items[i] = Value(list[i]);
            }
            return "[" + string.Join(", ", items) + "]";
        }
        // Other values use the invariant culture, so floats print with a dot.
        return value == null ? "None" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
