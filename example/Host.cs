using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The console host's part of the engine: turns typed lines into a player's clicks and prints the screen.
/// </summary>
public static class Host
{
    /// <summary>The buttons that the last print listed, numbered for "click N".</summary>
    static Button[] buttons = new Button[0];

    /// <summary>
    /// "Name.Method [arg]" calls a public method of the object of class Name, or a static one of class Name;
    /// "click N" clicks the N-th listed button.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "click")
        {
            buttons[int.Parse(words[1])].onClick.Invoke();
            return;
        }
        var dot = words[0].LastIndexOf('.');
        var type = typeof(View).Assembly.GetType(words[0].Substring(0, dot)) ?? throw new ArgumentException("no class " + words[0].Substring(0, dot));
        var method = type.GetMethod(words[0].Substring(dot + 1)) ?? throw new ArgumentException("no method " + words[0]);
        var target = method.IsStatic ? null : UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true).First(m => m.GetType() == type);
        var args = method.GetParameters().Select((p, i) => i > 0 || words.Length < 2 ? p.DefaultValue
            : p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, words[1]) : Convert.ChangeType(words[1], p.ParameterType)).ToArray();
        method.Invoke(target, args);
    }

    /// <summary>The shown screens with their shown objects, texts and images, the listed buttons and the covers.</summary>
    public static void Print(TextWriter output)
    {
        output.WriteLine("----");
        var listed = new List<Button>();
        foreach (var view in UnityEngine.Object.FindObjectsOfType<View>())
            Print(output, view.transform, "", listed);
        buttons = listed.ToArray();
        var gui = SingletonMono<GlobalGUI>.I;
        if (gui.loadMainMenu.gameObject.activeSelf) output.WriteLine("(loading background)");
        if (gui.loadUIView.gameObject.activeSelf) output.WriteLine("(loading cover)");
        if (gui.cheatMask.activeSelf) output.WriteLine("(cheat mask)");
    }

    static void Print(TextWriter output, Transform node, string indent, List<Button> listed)
    {
        var line = indent + node.gameObject.name;
        var text = node.GetComponent<Text>();
        var image = node.GetComponent<Image>();
        var button = node.GetComponent<Button>();
        if (text != null) line += ": " + text.text;
        if (image != null) line += ": [" + (image.sprite ? image.sprite.name : "none") + "]" + (image.color == Color.white ? "" : " " + image.color);
        if (button != null)
        {
            line += "  <click " + listed.Count + ">";
            listed.Add(button);
        }
        output.WriteLine(line);
        foreach (Transform child in node)
            if (child.gameObject.activeSelf)
                Print(output, child, indent + "  ", listed);
    }
}
