using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// The start: what Unity does before the app's code runs. Sets the data and resources folders,
    /// hands the scene registry to the engine stand-in, loads the first scene and runs the player
    /// loop with the scripted input.
    /// usage: Host [--data DIR] [--scene NAME] [EXAMPLE_FOLDER | INPUT_FILE]
    /// An example folder is copied into a fresh data folder (out/examples/&lt;name&gt;, or --data) and
    /// its input.txt is the input, so a run leaves the example as it was.
    /// </summary>
    public static class Program
    {
        public const string ExampleInputFile = "input.txt";

        public static int Main(string[] args)
        {
            string repo = RepoRoot();
            string data = null;
            string scene = SceneRegistry.FirstScene;
            string inputFile = null;
            string example = null;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data": data = Path.GetFullPath(args[++i]); break;
                    case "--scene": scene = args[++i]; break;
                    default:
                        if (Directory.Exists(args[i])) example = Path.GetFullPath(args[i]);
                        else inputFile = args[i];
                        break;
                }
            }
            if (example != null)
            {
                data ??= Path.Combine(repo, "out", "examples", Path.GetFileName(example.TrimEnd(Path.DirectorySeparatorChar)));
                CopyExample(example, data);
                inputFile = Path.Combine(example, ExampleInputFile);
            }
            data ??= Path.Combine(repo, "out", "data");

            Setup(repo, data);
            string[] missing = SceneRegistry.MissingTypes(scene).ToArray();
            if (missing.Length > 0)
            {
                Console.WriteLine($"Scene {scene} cannot be built yet: {string.Join(", ", missing)} not in the build. " +
                    $"Start another scene with --scene NAME (registered: {string.Join(", ", SceneRegistry.Scenes.Keys)}).");
                return 2;
            }

            SceneManager.LoadScene(scene);
            InputScript script = inputFile == null || !File.Exists(inputFile) ? new InputScript() : InputScript.Parse(File.ReadAllLines(inputFile));
            script.Run(Console.Out);
            Console.WriteLine($"Done at {Time.unscaledTime:0.00}s simulated. Data and logs: {data}");
            return 0;
        }

        /// <summary>
        /// Empties the data folder and copies the example's files (its input aside) into it.
        /// </summary>
        public static void CopyExample(string example, string data)
        {
            if (Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
            {
                string relative = Path.GetRelativePath(example, file);
                if (relative == ExampleInputFile)
                {
                    continue;
                }
                string target = Path.Combine(data, relative);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        /// <summary>Sets the folders and the scene registry, as Unity's player would at start.</summary>
        public static void Setup(string repo, string data)
        {
            Directory.CreateDirectory(data);
            EngineLoop.Reset();
            Application.SetDataPaths(data);
            Resources.RootFolder = Path.Combine(repo, "src", "Resources");
            SceneRegistry.AssetsFolder = Path.Combine(repo, "src", "Assets");
            SceneRegistry.Install();
        }

        /// <summary>The checkout: the first folder upwards holding src/Assembly-CSharp.csproj.</summary>
        public static string RepoRoot()
        {
            string built = typeof(Program).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false)
                .Cast<System.Reflection.AssemblyMetadataAttribute>().FirstOrDefault(a => a.Key == "RepoRoot")?.Value;
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), built ?? "." })
            {
                for (string dir = Path.GetFullPath(start); dir != null; dir = Path.GetDirectoryName(dir))
                {
                    if (File.Exists(Path.Combine(dir, "src", "Assembly-CSharp.csproj")))
                    {
                        return dir;
                    }
                }
            }
            return Directory.GetCurrentDirectory();
        }
    }
}
