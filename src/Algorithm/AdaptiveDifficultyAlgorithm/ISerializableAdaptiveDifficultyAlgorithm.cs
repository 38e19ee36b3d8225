namespace Algorithm.AdaptiveDifficultyAlgorithm;

using LightJson;

/// <summary>
/// An algorithm whose progress can be kept between runs: its state is written as JSON at the end
/// of a run and read back before the next.
/// </summary>
public interface ISerializableAdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// The algorithm's current state as a JSON object.
    /// </summary>
    JsonValue SerializeState();

    /// <summary>
    /// Restores a state written by SerializeState. With overwrite, the stored values replace the
    /// ones the algorithm was initialized with.
    /// </summary>
    void DeserializeState(JsonValue state, bool overwrite);
}
