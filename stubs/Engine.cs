// Stand-in for the engine's player loop: the host (the example) builds scenes through it and runs
// its frames. One frame is a fixed step; the loop keeps the engine's order of Awake, Start, Update,
// animation, then the end-of-frame destroys and scene switch.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Engine
    {
        public const double step = 0.02;

        /// <summary>
        /// Where the stand-ins print what the device or ad service was asked to do.
        /// </summary>
        public static TextWriter log = Console.Out;

        /// <summary>
        /// The host's scene table: makes the named scene's objects.
        /// </summary>
        public static Action<string> buildScene;

        public static string scene;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static string pendingScene;
        internal static bool holdAwake;
        internal static double scaledFrames;
        internal static double unscaledFrames;

        public static double time
        {
            get { return scaledFrames * step; }
        }

        public static double unscaledTime
        {
            get { return unscaledFrames * step; }
        }

        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            scene = null;
            scaledFrames = 0;
            unscaledFrames = 0;
            Time.timeScale = 1;
            Input.Reset();
            Application.openedURL = null;
            Screen.timeout = 0;
            admob.Admob.Instance().Reset();
        }

        /// <summary>
        /// Makes objects as a scene would: no Awake runs until all are made and wired.
        /// </summary>
        public static void Build(Action make)
        {
            holdAwake = true;
            make();
            holdAwake = false;
            foreach (GameObject obj in objects.ToArray())
            {
                if (obj.active)
                {
                    obj.Wake();
                }
            }
        }

        /// <summary>
        /// Switches scenes at once: every object not kept goes, then the named scene is built.
        /// </summary>
        public static void Load(string name)
        {
            foreach (GameObject obj in objects.ToArray())
            {
                if (!obj.kept)
                {
                    Remove(obj);
                }
            }
            scene = name;
            Build(() => buildScene(name));
            log.WriteLine("scene " + name + " loaded");
        }

        public static void Step()
        {
            Input.BeginFrame();
            Component[] frame = components.ToArray();
            foreach (Component component in frame)
            {
                if (component is MonoBehaviour behaviour && Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (Component component in frame)
            {
                if (component is MonoBehaviour behaviour && Runs(behaviour) && behaviour.started)
                {
                    behaviour.Send("Update");
                }
            }
            foreach (Component component in frame)
            {
                if (component is Animator animator && Runs(animator))
                {
                    animator.Tick();
                }
            }
            foreach (Object obj in destroyQueue.ToArray())
            {
                Remove((GameObject)obj);
            }
            destroyQueue.Clear();
            scaledFrames += Time.timeScale;
            unscaledFrames += 1;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static bool Runs(Behaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.active;
        }

        static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            components.RemoveAll(c => c.gameObject == obj);
        }
    }
}
