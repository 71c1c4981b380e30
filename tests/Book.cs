using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example as a reader would: started in a new folder, the commands typed, the screens read.
/// </summary>
static class Book {
    /// <summary>
    /// Takes a first start past the splash, choosing English on the language panel.
    /// </summary>
    public const string Open = "wait 11\nclick English\nclick LangYes\n";

    public static string Run(string commands, string folder = null, string prefs = null) {
        folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        if (prefs != null)
            File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"") {
            WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8
        };
        using (Process p = Process.Start(start)) {
            p.StandardInput.Write(commands);
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    /// <summary>
    /// What each "show" printed, in turn.
    /// </summary>
    public static string[] Screens(string commands, string folder = null, string prefs = null) {
        return System.Text.RegularExpressions.Regex.Split(Run(commands, folder, prefs), "\ngravity .*");
    }

    /// <summary>
    /// The line of the first object of that name on the screen, or "" where none is shown.
    /// </summary>
    public static string Line(string screen, string name) {
        return screen.Split('\n').FirstOrDefault(l => l.TrimStart().StartsWith(name + " (")) ?? "";
    }

    public static float[] At(string screen, string name) {
        string line = Line(screen, name);
        line = line.Substring(line.IndexOf(name + " (") + name.Length + 2);
        string[] xy = line.Substring(0, line.IndexOf(')')).Split(", ");
        return xy.Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
    }
}
