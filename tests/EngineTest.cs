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

    /// <summary>
    /// A UI object carrying T.
    /// </summary>
    protected static T Widget<T>(string name) where T : Component
    {
        return new GameObject(name, typeof(RectTransform)).AddComponent<T>();
    }

    /// <summary>
    /// A wide ground box named "Ground" whose top is at the given height.
    /// </summary>
    protected static void Ground(float top)
    {
        GameObject ground = new GameObject("Ground");
        ground.AddComponent<BoxCollider>().size = new Vector3(1000f, 1f, 1000f);
        ground.transform.position = new Vector3(0f, top - 0.5f, 0f);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.5f)
    {
        Assert.True((expected - actual).magnitude < tolerance, "was " + actual);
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
