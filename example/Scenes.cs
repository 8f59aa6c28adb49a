using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of the game's scenes in code, as Unity would load them from its scene files, in a new
/// empty world. Each object is named after its class, each child after the field that holds it.
/// </summary>
public static class Scenes
{
    /// <summary>How many children an array field gets.</summary>
    static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int>
    {
        ["IMG_BTN_MODE"] = 4, ["tutorialStep"] = 3, ["backdrops"] = Enum.GetValues<UI2DManager.UI2D>().Length,
    };

    public static void Build()
    {
        Engine.NewWorld();

        // boot scene
        foreach (var type in new[] { typeof(BootGameManager), typeof(DetectCheat), typeof(ConfigDataManager), typeof(DataManager), typeof(GameManager), typeof(AdsManager) })
            Add(type, type.Name);
        var gui = (GlobalGUI)Add(typeof(GlobalGUI), "GlobalGUI");
        gui.loadMainMenu.gameObject.SetActive(false);
        gui.loadUIView.gameObject.SetActive(false);
        gui.cheatMask.SetActive(false);
        var audio = (AudioManager)Add(typeof(AudioManager), "AudioManager");
        audio.sounds = Enum.GetValues<MenuSoundIndex>().Select(index => new MenuSound { soundIndex = index, clip = new AudioClip { name = index.ToString() } }).ToArray();
        audio.musics = Enum.GetValues<MusicIndex>().Select(index => new Music { musicIndex = index, clip = new AudioClip { name = "music " + index } }).ToArray();

        // main scene: a screen's own class, or a plain View for a screen whose code this project lacks
        foreach (var name in Enum.GetNames<ViewIndex>().Append("MessageDialog"))
            Add(typeof(View).Assembly.GetType(name) ?? typeof(View), name).gameObject.SetActive(false);
        foreach (var type in new[] { typeof(UI2DManager), typeof(InGameManager), typeof(InGameGUI) })
            Add(type, type.Name);
    }

    static Component Add(Type type, string name)
    {
        var component = new GameObject(name).AddComponent(type);
        Fill(component);
        return component;
    }

    /// <summary>Gives each public field that holds an engine object a child of that name, or a prefab of the class it names.</summary>
    static void Fill(Component component)
    {
        foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType.Assembly == typeof(View).Assembly))
        {
            var type = field.FieldType;
            var prefab = typeof(View).Assembly.GetTypes().FirstOrDefault(t => string.Equals(t.Name, field.Name, StringComparison.OrdinalIgnoreCase));
            if (type == typeof(Color))
                field.SetValue(component, new Color(1f, 0.8f, 0f, 1f));
            else if (type == typeof(GameObject) && prefab != null)
                field.SetValue(component, Add(prefab, prefab.Name).gameObject);
            else if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
            {
                var array = Array.CreateInstance(type.GetElementType(), arrayLengths[field.Name]);
                for (var i = 0; i < array.Length; i++)
                    array.SetValue(Child(component, field.Name + i, type.GetElementType()), i);
                field.SetValue(component, array);
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
                field.SetValue(component, Child(component, field.Name, type));
        }
    }

    static UnityEngine.Object Child(Component parent, string name, Type type)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        if (type == typeof(GameObject))
            return child;
        if (type == typeof(Transform))
        {
            child.AddComponent<HorizontalLayoutGroup>();
            child.AddComponent<ContentSizeFitter>();
            return child.transform;
        }
        var component = child.AddComponent(type);
        Fill(component);
        return component;
    }
}
