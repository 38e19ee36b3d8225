using System;
using System.IO;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters.Algorithms;
using BGC.Users;
using LightJson;
using UnityEngine;
using Xunit;

/// <summary>Algorithm states kept in the user's profile by GeneralTaskBootstrapper.</summary>
public class ProfileDataTests
{
    private sealed class SavingAlgorithm : IAdaptiveDifficultyAlgorithm, ISerializableAdaptiveDifficultyAlgorithm
    {
        public int Difficulty => 3;
        public void Initialize() { }
        public void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input) { }
        public bool SubmitTrialResult(bool correct) => true;
        public bool SubmitTrialResult(IAdaptiveDifficultyAlgorithm.TrialResult result) => true;
        public JsonValue SerializeState() => new JsonObject { { "Level", Difficulty }, { "Seed", 9 } };
        public void DeserializeState(JsonValue state, bool overwrite) { }
    }

    private sealed class UnsavedAlgorithm : IBinaryOutcomeAlgorithm
    {
        public bool IsDone() => false;
        public void Initialize(double initialValue) { }
        public void SubmitTrialResult(bool correct) { }
    }

    [Fact]
    public void SavedAlgorithmStateSurvivesAFreshLoadFromDisk()
    {
        string dataDir = Path.Combine(Path.GetTempPath(), "profiledata-test-" + Guid.NewGuid().ToString("N"));
        Application.SetDataPaths(dataDir);
        try
        {
            Assert.True(PlayerData.AddUser("p1"));
            Assert.False(PlayerData.AddUser("p1"));
            Assert.False(PlayerData.LogIn("nobody"));
            Assert.True(PlayerData.LogIn("p1"));

            GeneralTaskBootstrapper.SaveAlgorithmState(new SavingAlgorithm(), "Direction", new[] { "Seed" });
            GeneralTaskBootstrapper.SaveAlgorithmState(new UnsavedAlgorithm(), "Binary");
            GeneralTaskBootstrapper.SaveAlgorithmState(new SavingAlgorithm(), "");
            PlayerData.Save();
            GeneralTaskBootstrapper.SaveAlgorithmState(new SavingAlgorithm(), "NotSaved");

            // Logging in reads the user's file again, so only what Save wrote is there.
            Assert.True(PlayerData.LogIn("p1"));
            JsonObject state = GeneralTaskBootstrapper.GetSavedAlgorithmState("Direction");
            Assert.Equal(3, state["Level"].AsInteger);
            Assert.False(state.ContainsKey("Seed"));
            Assert.True(GeneralTaskBootstrapper.GetSavedAlgorithmState("Binary").IsNull);
            Assert.True(GeneralTaskBootstrapper.GetSavedAlgorithmState("NotSaved").IsNull);
            Assert.True(GeneralTaskBootstrapper.GetSavedAlgorithmState("").IsNull);
            Assert.True(File.Exists(Path.Combine(dataDir, "Users", "p1.json")));
        }
        finally
        {
            Directory.Delete(dataDir, true);
        }
    }
}
