// The start: plays the engine's part for the game's scripts. It reads a play from standard input,
// one command a line, hands what the player does to the scripts and prints what the player sees.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each simulated frame is 0.02 s long, so "wait 1" runs Math.Round(1 / 0.02) = 50 frames and
    /// "wait 0.5" runs 25.
    /// </summary>
    const float FrameSeconds = 0.02f;

    public static void Main()
    {
        // Must run before any scene command, because it gives StandIn the scene names and the
        // builder that loading a scene calls.
        Scenes.Register();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A failing command prints its message and the loop goes on with the next line;
            // whatever that command changed before it threw stays changed.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// scene NAME [LEVEL] | wait SECONDS | touch DX | show OBJECT | prefs | OBJECT METHOD [ARGS...]
    /// </summary>
    public static void Run(string line)
    {
        // A quoted run stays one word with its quotes stripped, so Label SetText "Game over"
        // splits into Label, SetText and Game over.
        string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (words.Length == 0)
            return;
        string[] args = words.Skip(2).ToArray();
        switch (words[0])
        {
            case "scene":
                if (!Scenes.Names.Contains(words[1]))
                    throw new ArgumentException("no scene " + words[1]);
                // The level number is kept 1-based and defaults to 1; the Mission scene subtracts
                // one from it to index its levels.
                UIController.SelectedLevel = words.Length > 2 ? int.Parse(words[2]) : 1;
                SceneManager.LoadScene(words[1]);
                return;
            case "wait":
                for (int frame = (int)Math.Round(Number(words[1]) / FrameSeconds); frame > 0; frame--)
                    StandIn.RunFrame(FrameSeconds);
                return;
            case "touch":
                // The touch lasts one frame only, because RunFrame clears Touches at its end.
                StandIn.Touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(words[1]), 0) } };
                StandIn.RunFrame(FrameSeconds);
                return;
            case "show":
                Console.WriteLine(Show(Find(words[1])));
                return;
            case "prefs":
                foreach (var pref in StandIn.Prefs)
                    Console.WriteLine(pref.Key + " = " + pref.Value);
                return;
        }
        if (words.Length < 2)
            throw new ArgumentException("unknown command " + words[0]);
        GameObject target = Find(words[0]);
        string method = words[1];
        object[] values = args;
        // SetActive belongs to GameObject and not to any component, so Send could not reach it.
        if (method == "SetActive")
        {
            target.SetActive(bool.Parse(args[0]));
            return;
        }
        if (method == "OnTriggerEnter" || method == "OnTriggerExit" || method == "OnCollisionEnter")
        {
            // As in the engine, an inactive or removed object gives no event.
            GameObject other = StandIn.Find(args[0]);
            if (other == null || !other.activeInHierarchy)
                return;
            // The other object's name becomes the argument the handlers take: a Collision built
            // from it, or its first Collider, which is null if it has none.
            values = new object[] { method == "OnCollisionEnter" ? new Collision(other) : other.GetComponent<Collider>() };
        }
        // Send counts the components that had a method of that name and argument count; a count of
        // zero means the command reached nothing.
        if (StandIn.Send(target, method, values) == 0)
            throw new ArgumentException(words[0] + " has no " + method);
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name)
    {
        GameObject found = StandIn.Find(name);
        if (found == null)
            throw new ArgumentException("no object " + name);
        return found;
    }

    static string Show(GameObject go)
    {
        Transform t = go.transform;
        string state = go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", rotation " + t.localEulerAngles
            + ", parent " + Name(t.parent);
        if (go.GetComponent<Rigidbody>() != null)
            state += ", kinematic " + go.GetComponent<Rigidbody>().isKinematic;
        if (go.GetComponent<MeshRenderer>() != null)
            state += ", material " + Name(go.GetComponent<MeshRenderer>().material);
        if (go.GetComponent<Text>() != null)
            state += ", text \"" + go.GetComponent<Text>().text + "\"";
        if (go.GetComponent<Button>() != null)
            state += ", interactable " + go.GetComponent<Button>().interactable;
        if (go.GetComponent<Image>() != null)
            state += ", sprite " + Name(go.GetComponent<Image>().sprite);
        return state;
    }

    /// <summary>
    /// Missing art shows as none instead of throwing on a null reference.
    /// </summary>
    static string Name(UnityEngine.Object art) => art == null ? "none" : art.name;
}
