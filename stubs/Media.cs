// Stand-in for the engine's animation, sound and text-mesh parts. Nothing is drawn or heard: an
// Animator keeps its state and clip time, an AudioSource whether it plays, and assets are blank.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public const double clipLength = 1;

        /// <summary>
        /// The host's table of which clip calls which method when it ends.
        /// </summary>
        public static Dictionary<string, string> clipEvents = new Dictionary<string, string>();

        public string state;
        double played;
        bool ended;

        /// <summary>
        /// Starts the state unless it is the one already playing.
        /// </summary>
        public void Play(string stateName)
        {
            if (stateName == state)
            {
                return;
            }
            state = stateName;
            played = 0;
            ended = false;
        }

        /// <summary>
        /// Clips run on unscaled time, so they go on while the game is paused.
        /// </summary>
        internal void Tick()
        {
            if (state == null || ended)
            {
                return;
            }
            played += Engine.step;
            if (played < clipLength - 1e-9)
            {
                return;
            }
            ended = true;
            if (clipEvents.TryGetValue(state, out string method))
            {
                foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
                {
                    behaviour.Send(method);
                }
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public string state = "stopped";

        public void Play()
        {
            state = "playing";
        }

        public void Pause()
        {
            if (state == "playing")
            {
                state = "paused";
            }
        }

        public void Stop()
        {
            state = "stopped";
        }
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color;
    }

    /// <summary>
    /// A graphic's alpha: set at once, or faded to a target over a duration.
    /// </summary>
    public class CanvasRenderer
    {
        float from = 1, to = 1, duration;
        double start;
        bool unscaled;

        public void SetAlpha(float alpha)
        {
            from = to = alpha;
            duration = 0;
        }

        public float GetAlpha()
        {
            double passed = (unscaled ? Engine.unscaledTime : Engine.time) - start;
            if (duration <= 0 || passed >= duration)
            {
                return to;
            }
            return (float)(from + (to - from) * passed / duration);
        }

        internal void Fade(float alpha, float seconds, bool ignoreTimeScale)
        {
            from = GetAlpha();
            to = alpha;
            duration = seconds;
            unscaled = ignoreTimeScale;
            start = unscaled ? Engine.unscaledTime : Engine.time;
        }
    }
}
