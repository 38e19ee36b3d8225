using System;
using System.IO;
using System.Linq;
using UnityEngine;
using BGC.Parameters;
using BGC.UI.Panels;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// The start: what Unity does before the app's code runs. Sets the data and resources folders,
    /// hands the scene registry to the engine stand-in, loads the first scene and runs the player
    /// loop with the scripted input.
    /// usage: Host [--data DIR] [--scene NAME [--stage STAGE_JSON]] [INPUT_FILE]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string repo = RepoRoot();
            string data = Path.Combine(repo, "out", "data");
            string scene = SceneRegistry.FirstScene;
            string inputFile = null;
            string stageFile = null;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data": data = Path.GetFullPath(args[++i]); break;
                    case "--scene": scene = args[++i]; break;
                    case "--stage": stageFile = args[++i]; break;
                    default: inputFile = args[i]; break;
                }
            }

            Setup(repo, data);
            string[] missing = SceneRegistry.MissingTypes(scene).ToArray();
            if (missing.Length > 0)
            {
                Console.WriteLine($"Scene {scene} cannot be built yet: {string.Join(", ", missing)} not in the build. " +
                    $"Start another scene with --scene NAME (registered: {string.Join(", ", SceneRegistry.Scenes.Keys)}).");
                return 2;
            }

            SceneManager.LoadScene(scene);
            if (stageFile != null)
            {
                BeginStage(scene, File.ReadAllText(stageFile));
            }
            InputScript script = inputFile == null ? new InputScript() : InputScript.Parse(File.ReadAllLines(inputFile));
            script.Run(Console.Out);
            Console.WriteLine($"Done at {Time.unscaledTime:0.00}s simulated. Data and logs: {data}");
            return 0;
        }

        /// <summary>
        /// Starts the scene's entry point with a stage info read from JSON, as the battery runner
        /// does for a general battery stage (Setup, then BeginTask); the app quits when the stage
        /// finishes. Stands in for the runner while BaseBatteryStageRunner is not in the build.
        /// </summary>
        public static void BeginStage(string scene, string stageJson)
        {
            EngineLoop.Step();
            var stageInfo = (Stimuli.GeneralBatteryStageInfo)PropertyGroupExtensions.DeserializeChoice(LightJson.JsonValue.Parse(stageJson).AsJsonObject,
                typeof(Stimuli.GeneralBatteryStageInfo).Assembly.GetTypes().Where(t => typeof(Stimuli.GeneralBatteryStageInfo).IsAssignableFrom(t) && !t.IsAbstract));
            IBatteryStageEntryPoint entryPoint = SceneManager.GetSceneByName(scene).GetComponentInChildren<IBatteryStageEntryPoint>(false);
            entryPoint.Setup(Guid.NewGuid(), new BGC.Scripting.GlobalRuntimeContext(), finished =>
            {
                Console.WriteLine($"Stage finished at {Time.unscaledTime:0.00}s{(finished.IsAborting ? ", aborted" : "")}.");
                Application.Quit();
            });
            entryPoint.BeginTask(stageInfo);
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
