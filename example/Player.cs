// The host's input: turns typed commands into mouse, key and UI events, steps frames and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Does one command and returns what it prints; a command that can't be done says so. A UI action
    /// runs two frames, so that a scene it loads has started.
    /// </summary>
    public static string Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            switch (words[0])
            {
                case "wait":
                    Engine.Frames((int)Math.Round(Number(words[1]) / Engine.FrameStep));
                    return "";
                case "key":
                    KeyCode key = Enum.Parse<KeyCode>(words[1]);
                    Input.Press(key);
                    Input.Release(key);
                    Engine.Frames();
                    return "";
                case "tap":
                    Input.Press(KeyCode.Mouse0);
                    Engine.Frames();
                    Input.Release(KeyCode.Mouse0);
                    Engine.Frames();
                    return "";
                case "drag":
                    Drag(new Vector3(Number(words[1]), Number(words[2])), new Vector3(Number(words[3]), Number(words[4])));
                    return "";
                case "click":
                    Button button = Element<Button>(words[1]);
                    if (!button.interactable) return $"{words[1]} is locked";
                    button.OnPointerClick(new PointerEventData());
                    break;
                case "type":
                    Element<TMP_InputField>(words[1]).text = string.Join(" ", words.Skip(2));
                    break;
                case "pick":
                    TMP_Dropdown dropdown = Element<TMP_Dropdown>(words[1]);
                    dropdown.value = int.Parse(words[2]);
                    dropdown.RefreshShownValue();
                    dropdown.onValueChanged.Invoke(dropdown.value);
                    break;
                case "hover":
                    Array.ForEach(All<IPointerEnterHandler>(words[1]), handler => handler.OnPointerEnter(new PointerEventData()));
                    break;
                case "press":
                    Array.ForEach(All<IPointerDownHandler>(words[1]), handler => handler.OnPointerDown(new PointerEventData()));
                    break;
                case "show":
                    return Show();
                default:
                    return $"unknown command '{words[0]}': wait S, key K, tap, drag X1 Y1 X2 Y2, click/type/pick/hover/press NAME, show";
            }
            Engine.Frames(2);
            return "";
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            return $"can't do '{line}': {e.Message}";
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static T Element<T>(string name) => All<T>(name)[0];

    static T[] All<T>(string name)
    {
        T[] found = GameObject.Find(name)?.GetComponents<T>() ?? new T[0];
        if (found.Length == 0) throw new ArgumentException($"no {typeof(T).Name} named {name} on screen");
        return found;
    }

    /// <summary>Presses the mouse at one world point, moves it to the other over ten frames and releases it.</summary>
    static void Drag(Vector3 from, Vector3 to)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(from);
        Input.Press(KeyCode.Mouse0);
        Engine.Frames();
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(from + (to - from) * (i / 10f));
            Engine.Frames();
        }
        Input.Release(KeyCode.Mouse0);
        Engine.Frames();
    }

    /// <summary>Each active object: its name, world position and what it shows.</summary>
    public static string Show()
    {
        var lines = new List<string> { $"[{Engine.scene}] time x{Time.timeScale}" };
        foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            var parts = new List<string> { transform.name + " " + transform.position };
            foreach (Component component in transform.gameObject.GetComponents<Component>())
                switch (component)
                {
                    case TMP_Text text: parts.Add($"\"{text.text}\""); break;
                    case TMP_InputField input: parts.Add($"input \"{input.text}\""); break;
                    case TMP_Dropdown dropdown: parts.Add($"dropdown \"{dropdown.captionText}\" of {dropdown.options.Count}"); break;
                    case SpriteRenderer renderer: parts.Add($"sprite {renderer.sprite}"); break;
                    case Image image: parts.Add($"image {image.sprite}"); break;
                    case Slider slider: parts.Add($"slider {slider.value:0.#}/{slider.maxValue}"); break;
                    case Button button: parts.Add(button.interactable ? "button" : "button (locked)"); break;
                    case AudioSource source when source.isPlaying: parts.Add($"playing {source.clip}"); break;
                }
            lines.Add(string.Join("  ", parts));
        }
        return string.Join("\n", lines);
    }
}
