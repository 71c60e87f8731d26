using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the example's command loop with a prefs file of its own, as a user would.
/// </summary>
public abstract class GameTest : IDisposable
{
    // A launch with the tutorial done reaches the menu.
    protected const string ToMenu = "wait 6.1";

    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    StringWriter writer = new StringWriter();
    // The clock time of the next frame, counted from the tap that started the clock.
    double now;

    protected string output
    {
        get { return writer.ToString(); }
    }

    string File
    {
        get { return Path.Combine(folder, "prefs.json"); }
    }

    /// <summary>
    /// Saves prefs as earlier games would have left them.
    /// </summary>
    protected void Save(params (string key, object value)[] values)
    {
        PlayerPrefs.Load(File);
        foreach ((string key, object value) in values)
        {
            if (value is float f)
            {
                PlayerPrefs.SetFloat(key, f);
            }
            else
            {
                PlayerPrefs.SetInt(key, (int)value);
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Runs one launch: strings are command lines (';' between them), actions run between them.
    /// </summary>
    protected void Play(params object[] steps)
    {
        writer = new StringWriter();
        Program.Run(new Steps(steps), writer, File);
    }

    /// <summary>
    /// The script, then the tap that starts the clock at clock time 0.
    /// </summary>
    protected string Clock(string script)
    {
        now = 0.02;
        return script + "; tap";
    }

    protected string Classic()
    {
        return Clock("wait 6.1; click ManagerButtons.onClickPlayClassic; wait 1.1");
    }

    protected string Survival()
    {
        return Clock("wait 6.1; click ManagerButtons.onClickPlaySurvival; wait 1.1");
    }

    /// <summary>
    /// Taps at these clock times; the steps must be given in the order they run.
    /// </summary>
    protected string Taps(params double[] times)
    {
        StringBuilder script = new StringBuilder();
        foreach (double time in times)
        {
            script.Append(Until(time) + "; tap; ");
            now = time + 0.02;
        }
        return script.ToString();
    }

    /// <summary>
    /// Waits until that clock time.
    /// </summary>
    protected string Until(double time)
    {
        string wait = FormattableString.Invariant($"wait {time - now:0.00}");
        now = time;
        return wait;
    }

    /// <summary>
    /// Every target of a run to the end: each 10 s to 60, each 5 s to 120, then each 2 s to 900.
    /// </summary>
    protected static double[] EveryTarget()
    {
        return Range(10, 60, 10).Concat(Range(65, 120, 5)).Concat(Range(122, 900, 2)).ToArray();
    }

    protected static IEnumerable<double> Range(double from, double to, double step)
    {
        for (double time = from; time <= to; time += step)
        {
            yield return time;
        }
    }

    protected static GameObject Object(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Object(name).activeSelf;
    }

    protected static string Text(string name)
    {
        return Object(name).GetComponent<TMP_Text>().text;
    }

    protected static T Get<T>() where T : Component
    {
        return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    class Steps : TextReader
    {
        readonly Queue<object> steps;

        public Steps(object[] items)
        {
            steps = new Queue<object>(items.SelectMany(i => i is string s ? s.Split(';').Select(line => (object)line.Trim()) : new[] { i }));
        }

        public override string ReadLine()
        {
            while (steps.Count > 0 && steps.Peek() is Action check)
            {
                steps.Dequeue();
                check();
            }
            return steps.Count > 0 ? (string)steps.Dequeue() : null;
        }
    }
}
