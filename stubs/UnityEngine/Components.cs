// Stand-in for the Unity engine's audio, rendering and animation components: not the engine.
// Nothing is heard or drawn here; the components keep the state that the scripts set.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float _volume = 1f;

        public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class LineRenderer : Component
    {
        public Color startColor { get; private set; }
        public Color endColor { get; private set; }

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }
    }

    public class Sprite : Object { }

    public class Animator : Behaviour { }

    public struct AnimatorStateInfo { }

    public class ScriptableObject : Object { }

    /// <summary>
    /// A script on an animator state; the animator calls OnStateEnter when the state starts.
    /// </summary>
    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HeaderAttribute : System.Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    /// <summary>
    /// AddComponent adds the named component first when the object lacks it.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        public readonly System.Type requiredComponent;

        public RequireComponent(System.Type requiredComponent)
        {
            this.requiredComponent = requiredComponent;
        }
    }
}
