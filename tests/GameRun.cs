// Runs the start program (host/) in its own process on a save folder with a script of commands,
// and gives back the screen it printed and the values it saved.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
    public class GameRun
    {
        public string SaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        public Dictionary<string, string> Env = new Dictionary<string, string>();
        public string Output;
        public string Errors;

        // A player past the tutorial: the save a first start wrote, with the first guide marked as played (the
        // game then counts the whole tutorial as done) and these "type\tkey\tvalue" entries in place of its values.
        public static GameRun TutorialDone(params string[] entries)
        {
            var run = new GameRun();
            run.Play("wait 2\nquit\n");
            run.Save(entries.Prepend("int\tUserGuide_ID_1\t1").ToArray());
            return run;
        }

        public string Play(string script, string args = "")
        {
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll") + " " + args)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            info.Environment["GAME_SAVE_DIR"] = SaveDir;
            foreach (var setting in new[] { "GAME_IN_EUROPE", "GAME_NO_ADS", "GAME_OFFLINE", "GAME_SPLASH" })
            {
                info.Environment.Remove(setting);
            }
            foreach (var pair in Env)
            {
                info.Environment[pair.Key] = pair.Value;
            }
            using var process = Process.Start(info);
            var errors = process.StandardError.ReadToEndAsync();
            process.StandardInput.Write(script.Replace("\r", ""));
            process.StandardInput.Close();
            Output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Errors = errors.Result;
            return Output;
        }

        // A value the game saved (PlayerPrefs), or null.
        public string Saved(string key)
        {
            var file = Path.Combine(SaveDir, "playerprefs.txt");
            var line = File.Exists(file) ? File.ReadAllLines(file).FirstOrDefault(l => l.Split('\t')[1] == key) : null;
            return line?.Split('\t')[2];
        }

        // Replaces values in the save the game wrote: "type\tkey\tvalue" each.
        public void Save(params string[] entries)
        {
            var file = Path.Combine(SaveDir, "playerprefs.txt");
            var keys = entries.Select(e => e.Split('\t')[1]).ToList();
            File.WriteAllLines(file, File.ReadAllLines(file).Where(l => !keys.Contains(l.Split('\t')[1])).Concat(entries));
        }

        // The text a `show` printed for the object at this path ("" when it was not shown).
        public string Shown(string path, string screen = null)
        {
            foreach (var line in (screen ?? Output).Split('\n').Reverse())
            {
                if (line == path || line.StartsWith(path + "  "))
                {
                    return line.Substring(path.Length).Trim();
                }
            }
            return "";
        }
    }
}
