// Stand-in for the engine's small value types and services: Time, Mathf, Input, vectors and
// colours, Application, Screen and the inspector's Header label. There is no screen or store:
// what the device is asked to do is kept and printed in one line.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// Game time at the frame's start; it stands still while timeScale is 0.
        /// </summary>
        public static float time
        {
            get { return (float)Engine.time; }
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// Halves go to the even number, as the engine's Round does.
        /// </summary>
        public static float Round(float f)
        {
            return (float)Math.Round(f, MidpointRounding.ToEven);
        }

        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Input
    {
        internal static bool pressed, released, down, up;
        static Vector3 position;

        public static Vector3 mousePosition
        {
            get { return position; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        internal static void Point(Vector3 at, bool press)
        {
            position = at;
            pressed |= press;
            released |= !press;
        }

        /// <summary>
        /// A press or release reported between frames is seen in the next frame only.
        /// </summary>
        internal static void BeginFrame()
        {
            down = pressed;
            up = released;
            pressed = false;
            released = false;
        }

        internal static void Reset()
        {
            pressed = released = down = up = false;
            position = new Vector3(0, 0, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public static class Application
    {
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Engine.log.WriteLine("device: open " + url);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        internal static int timeout;

        public static int sleepTimeout
        {
            get { return timeout; }
            set
            {
                timeout = value;
                Engine.log.WriteLine(value == SleepTimeout.NeverSleep ? "device: keep the screen awake" : "device: sleep after " + value + " s");
            }
        }
    }

    /// <summary>
    /// An inspector label; nothing more.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
