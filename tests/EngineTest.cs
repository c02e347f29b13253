using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's scene, time, input and PlayerPrefs are global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs. The helpers build objects as a
/// scene would hold them and set serialized fields as the inspector would, before Awake.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Adds T to a new object named name (under parent, if given) with the fields set, then
    /// activates the object so that Awake and OnEnable see them.
    /// </summary>
    protected static T Build<T>(string name, GameObject parent = null, params object[] fields) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) { go.transform.parent = parent.transform; }
        T component = go.AddComponent<T>();
        Set(component, fields);
        go.SetActive(true);
        return component;
    }

    /// <summary>
    /// Sets fields by name, given as name, value pairs, as the inspector would.
    /// </summary>
    protected static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2) { Field(target.GetType(), (string)fields[i]).SetValue(target, fields[i + 1]); }
    }

    protected static T Get<T>(object target, string field)
    {
        return (T)Field(target.GetType(), field).GetValue(target);
    }

    private static FieldInfo Field(System.Type type, string name)
    {
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null) { return field; }
        }
        throw new System.ArgumentException("no field " + name);
    }

    protected static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static void Run(float seconds)
    {
        EngineLoop.Run(seconds);
    }

    /// <summary>
    /// What the action writes to the console (logs, opened links, analytics events).
    /// </summary>
    protected static string Output(System.Action action)
    {
        TextWriter original = System.Console.Out;
        StringWriter captured = new StringWriter();
        System.Console.SetOut(captured);
        try { action(); } finally { System.Console.SetOut(original); }
        return captured.ToString();
    }
}
