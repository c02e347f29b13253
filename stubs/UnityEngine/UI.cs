// Stand-in for the Unity engine's UI, event system, scene management and analytics: not the
// engine. Nothing is drawn; the widgets keep what the scripts show.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    /// <summary>
    /// The value is held within minValue..maxValue (0..1 by default).
    /// </summary>
    public class Slider : MonoBehaviour
    {
        private float _value;
        private float _minValue;
        private float _maxValue = 1f;

        public float minValue { get { return _minValue; } set { _minValue = value; this.value = _value; } }
        public float maxValue { get { return _maxValue; } set { _maxValue = value; this.value = _value; } }
        public float value { get { return _value; } set { _value = Mathf.Clamp(value, _minValue, _maxValue); } }
    }

    public class Image : MonoBehaviour
    {
        private float _fillAmount = 1f;

        public Sprite sprite { get; set; }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
    }

    public class Button : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    /// <summary>
    /// Scenes themselves are not written: loading one empties the scene of every object that
    /// DontDestroyOnLoad did not keep and makes that scene the active one; the host side then
    /// builds what the scene holds.
    /// </summary>
    public static class SceneManager
    {
        private static string _active = string.Empty;

        public static Scene GetActiveScene()
        {
            return new Scene(_active);
        }

        public static void LoadScene(string sceneName)
        {
            Debug.Log("SceneManager.LoadScene: " + sceneName);
            EngineLoop.UnloadScene();
            _active = sceneName;
        }

        internal static void SetActive(string sceneName)
        {
            _active = sceneName;
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    /// <summary>
    /// No analytics service here: a custom event is logged with its data.
    /// </summary>
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            List<string> fields = new List<string>();
            foreach (KeyValuePair<string, object> field in eventData) { fields.Add(field.Key + "=" + field.Value); }
            Debug.Log("Analytics.CustomEvent: " + customEventName + " {" + string.Join(", ", fields) + "}");
            return AnalyticsResult.Ok;
        }
    }
}
