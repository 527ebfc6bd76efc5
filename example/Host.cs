/*
 * Loads a level by name and then drives the scripts frame by frame from standard input. Load drops
 * every object not marked kept, builds the named level's GUI objects and scripts, and sends Start
 * only to the objects it just made. Frame turns each input line into Input and Time state and
 * sends Update to every object. After those Updates it performs any level change that a script
 * requested through Application.LoadLevel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Plays the engine's part: builds a level's objects, then runs a frame per line of standard input.
public static class Host
{
    public static List<GameObject> objects = new List<GameObject>();
    public static string level;

    static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "LoadingScene");
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Frame(line);
            foreach (GameObject shown in objects)
            {
                // Takes the GUIText component of the object, if it has one, through the first
                // component's guiText, so objects without a GUIText print nothing.
                GUIText label = shown.components[0].guiText;
                if (label != null)
                    Console.WriteLine(label.text + " (" + label.color + ")");
            }
        }
    }

    // A frame of one input line: tap X Y, back, wait S; a tap's touch has the phase given.
    public static void Frame(string line, TouchPhase phase = TouchPhase.Began)
    {
        string[] words = line.Split(' ');
        // Touches and the pressed key are reset on every frame, so a tap or back press is seen for
        // exactly one frame.
        Input.touches = new Touch[0];
        Input.keyDown = words[0] == "back" ? KeyCode.Escape : KeyCode.None;
        // A normal frame advances the clock by 0.02 s, while "wait 4.9" advances it by 4.9 s in a
        // single frame.
        Time.time += words[0] == "wait" ? float.Parse(words[1]) : 0.02f;
        if (words[0] == "tap")
        {
            Touch touch = new Touch();
            touch.position.x = float.Parse(words[1]);
            touch.position.y = float.Parse(words[2]);
            touch.phase = phase;
            Input.touches = new Touch[] { touch };
        }
        // Iterates over a copy of the list, so the list can change during the loop without
        // breaking the enumeration.
        foreach (GameObject updated in objects.ToArray())
            updated.SendMessage("Update");
        // The level switch waits until every object has had its Update for this frame.
        if (Application.level != null)
            Load(Application.level);
    }

    public static void Load(string name)
    {
        Console.WriteLine("Level " + name);
        level = name;
        // Clears the request so the next frame does not load the same level again.
        Application.level = null;
        // Objects marked through DontDestroyOnLoad stay at the front of the list, so the new
        // objects start at index kept.
        objects.RemoveAll(o => !o.kept);
        int kept = objects.Count;
        // Any other name, such as Oceanscene, builds nothing, so only the kept objects remain.
        if (name == "LoadingScene")
        {
            GUITexture bg = Element<GUITexture>(0, 0, 800, 480);
            bg.gameObject.AddComponent<LoadingScript>().bg = bg;
            Create().AddComponent<PublicVarsScript>();
        }
        else if (name == "GameOverScene")
        {
            GUIText playAgain = Element<GUIText>(300, 200, 500, 260);
            playAgain.text = "Play again";
            TouchbuttonScript button = playAgain.gameObject.AddComponent<TouchbuttonScript>();
            button.scoreText = Element<GUIText>(300, 300, 500, 360);
            button.shareBT = Element<GUITexture>(300, 100, 500, 160);
            button.ic = Create().AddComponent<InteractiveConsole>();
            Element<GUIText>(600, 420, 800, 480).gameObject.AddComponent<MuterScript>();
        }
        // Kept objects already had their Start and do not get it again.
        foreach (GameObject started in objects.GetRange(kept, objects.Count - kept))
            started.SendMessage("Start");
    }

    private static GameObject Create()
    {
        GameObject created = new GameObject();
        objects.Add(created);
        return created;
    }

    private static T Element<T>(float left, float bottom, float right, float top) where T : GUIElement, new()
    {
        T element = Create().AddComponent<T>();
        element.left = left;
        element.bottom = bottom;
        element.right = right;
        element.top = top;
        return element;
    }
}
