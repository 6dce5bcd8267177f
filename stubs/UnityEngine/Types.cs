// Stand-in for Unity's engine: values, input, sound, animation and colliders. Art and sound are
// blank placeholders with a name; an animation is its name.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        /// <summary>
        /// Unity's Vector3 prints z as well; this prints only x and y.
        /// </summary>
        public override string ToString() { return FormattableString.Invariant($"({x}, {y})"); }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return key == Engine.key; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
        public static Vector3 mousePosition { get { return Engine.mouse; } }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(null, message?.ToString()); }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D { }

    public class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// Unity's Play returns a bool and needs a clip on the component; here any name is
        /// accepted, remembered for IsPlaying and printed.
        /// </summary>
        public void Play(string animation)
        {
            playing = animation;
            Engine.Print(this, "plays " + animation);
        }

        public void Stop(string animation)
        {
            if (playing == animation) playing = null;
            Engine.Print(this, "stops " + animation);
        }

        public bool IsPlaying(string animation) { return playing == animation; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float level = 1;

        public float volume
        {
            get { return level; }
            set { if (level != value) { level = value; Engine.Print(this, "volume " + value); } }
        }

        public void Play() { Engine.Print(this, "plays sound " + clip?.name); }

        public void Stop() { Engine.Print(this, "stops sound " + clip?.name); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite shown;
        float fill = 1;

        public Sprite sprite
        {
            get { return shown; }
            set { shown = value; Engine.Print(this, "sprite " + value?.name); }
        }

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); Engine.Print(this, FormattableString.Invariant($"fill {fill:0.##}")); }
        }
    }

    public class Button : Behaviour
    {
        /// <summary>What a tap calls; the host sets it, as Unity's inspector does.</summary>
        public Action onClick;
        bool on = true;

        public bool interactable
        {
            get { return on; }
            set { if (on != value) { on = value; Engine.Print(this, value ? "unlocked" : "locked"); } }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of this frame, with the builder that the host registered.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
    }
}
