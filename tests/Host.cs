using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part, as the example does it: a fresh scene, blank objects wired into the scripts'
/// fields as a scene file would, frames, button presses, and reads of private fields.
/// </summary>
static class Host
{
    const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Fresh(string scene)
    {
        SceneManager.LoadScene(scene);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static string SceneOf(int level) => level < 3 ? $"level0{level}" : $"level{level}";

    public static int Ads => Advertisements.Instance.interstitialsShown;

    public static GameObject Blank(string name, bool active = true)
    {
        var blank = new GameObject(name);
        blank.SetActive(active);
        return blank;
    }

    public static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    public static Collider Tagged(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

    public static GameObject[] Blanks(string name, int count) =>
        Enumerable.Range(0, count).Select(index => Blank(name + " " + index)).ToArray();

    /// <summary>Adds a script and wires its object, text and image fields; an object array gets three.</summary>
    public static MonoBehaviour AddScript(GameObject owner, Type type)
    {
        var script = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(owner, null);
        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Blank(field.Name));
            else if (field.FieldType == typeof(GameObject[]))
                field.SetValue(script, Blanks(field.Name, 3));
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, Label(field.Name));
            else if (field.FieldType == typeof(Image))
                field.SetValue(script, new GameObject(field.Name).AddComponent<Image>());
        return script;
    }

    public static void Run(float seconds, float step = 0.25f)
    {
        for (int frame = 0; frame < Math.Round(seconds / step); frame++)
            Engine.Frame(step);
    }

    public static void Press(object script, string button) => script.GetType().GetMethod(button).Invoke(script, null);

    public static T Get<T>(object script, string field) => (T)script.GetType().GetField(field, AnyField).GetValue(script);

    public static void Set(object script, string field, object value) => script.GetType().GetField(field, AnyField).SetValue(script, value);
}
