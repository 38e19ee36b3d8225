using System;

namespace Algorithm.AdaptiveDifficultyAlgorithm;

using BGC.Parameters;
using LightJson;

/// <summary>
/// Base for the difficulty algorithms. Subclasses set Difficulty in Initialize and move it in
/// SubmitTrialResult; the kept state is the level reached, plus what a subclass adds through
/// WriteState and ReadState.
/// </summary>
public abstract class AdaptiveDifficultyAlgorithmBase : CommonPropertyGroup, IAdaptiveDifficultyAlgorithm, ISerializableAdaptiveDifficultyAlgorithm
{
    public int Difficulty { get; protected set; }

    public abstract void Initialize();

    /// <summary>
    /// Only the algorithms with a starting level use the input.
    /// </summary>
    public virtual void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
    {
    }

    public abstract bool SubmitTrialResult(bool correct);

    public bool SubmitTrialResult(IAdaptiveDifficultyAlgorithm.TrialResult result)
        => SubmitTrialResult(result == IAdaptiveDifficultyAlgorithm.TrialResult.Correct);

    public JsonValue SerializeState()
    {
        JsonObject state = new JsonObject();
        WriteState(state);
        return state;
    }

    /// <summary>
    /// Without overwrite, or for a state that is not an object, the algorithm keeps its values.
    /// </summary>
    public void DeserializeState(JsonValue state, bool overwrite)
    {
        if (overwrite && state.IsJsonObject)
        {
            ReadState(state.AsJsonObject);
        }
    }

    protected virtual void WriteState(JsonObject state)
    {
        state["Difficulty"] = Difficulty;
    }

    protected virtual void ReadState(JsonObject state)
    {
        Difficulty = ReadInt(state, "Difficulty", Difficulty);
    }

    /// <summary>
    /// The number stored under the key, else the fallback.
    /// </summary>
    protected static double ReadNumber(JsonObject state, string key, double fallback)
        => state[key].IsNumber ? state[key].AsNumber : fallback;

    protected static int ReadInt(JsonObject state, string key, int fallback)
        => state[key].IsNumber ? state[key].AsInteger : fallback;

    protected static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));
}
