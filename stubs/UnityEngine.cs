// Stands in for the Unity engine: what src/ calls and what the host needs to drive a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public bool kept;

    public static void DontDestroyOnLoad(Object target)
    {
        target.kept = true;
    }
}

public class GameObject : Object
{
    public List<Component> components = new List<Component>();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        this.components.Add(component);
        return component;
    }

    public void SendMessage(string methodName)
    {
        foreach (Component component in this.components)
        {
            // Unlike Unity's SendMessage, which by default logs an error when no component has the
            // method, this stub skips such components silently.
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public GUIText guiText
    {
        get { return (GUIText)this.gameObject.components.Find(c => c is GUIText); }
    }
}

public class MonoBehaviour : Component
{
}

public class GUIElement : Component
{
    // Screen area in pixels from the bottom left.
    public float left, bottom, right, top;

    public bool HitTest(Vector2 point)
    {
        return point.x >= this.left && point.x <= this.right && point.y >= this.bottom && point.y <= this.top;
    }
}

public class GUIText : GUIElement
{
    public string text;
    public Color color;
}

public class GUITexture : GUIElement
{
}

public enum Color { white, red, green }

public enum TouchPhase { Began, Stationary }

public enum KeyCode { None, Escape }

public struct Vector2
{
    public float x, y;
}

public struct Touch
{
    public Vector2 position;
    public TouchPhase phase;
}

public static class Input
{
    public static Touch[] touches;
    public static KeyCode keyDown;

    public static int touchCount
    {
        get { return touches.Length; }
    }

    public static Touch GetTouch(int index)
    {
        return touches[index];
    }

    public static bool GetKeyDown(KeyCode key)
    {
        return key == keyDown;
    }
}

public static class Time
{
    /// <summary>
    /// Unity's Time.time is read-only, but here it is a plain field that the host advances.
    /// </summary>
    public static float time;
}

public static class Application
{
    public static string url;
    public static string level;
    public static bool quit;

    public static void OpenURL(string url)
    {
        Console.WriteLine("Opens " + url);
        Application.url = url;
    }

    public static void LoadLevel(string name)
    {
        level = name;
    }

    public static void Quit()
    {
        Console.WriteLine("Quits");
        quit = true;
    }
}

public static class PlayerPrefs
{
    private const string path = "PlayerPrefs.txt";
    // Null until the first use reads PlayerPrefs.txt.
    public static Dictionary<string, string> values;

    private static Dictionary<string, string> Values()
    {
        if (values == null)
        {
            values = new Dictionary<string, string>();
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                int equals = line.IndexOf('=');
                values[line.Substring(0, equals)] = line.Substring(equals + 1);
            }
        }
        return values;
    }

    public static bool HasKey(string key)
    {
        return Values().ContainsKey(key);
    }

    public static string GetString(string key)
    {
        // A missing key throws here, while Unity returns an empty string.
        return Values()[key];
    }

    public static void SetString(string key, string value)
    {
        Values()[key] = value;
    }

    public static int GetInt(string key)
    {
        // A missing key throws here, while Unity returns 0.
        return int.Parse(GetString(key));
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString());
    }

    public static void Save()
    {
        File.WriteAllLines(path, Values().Select(pair => pair.Key + "=" + pair.Value));
    }
}
