namespace Algorithm.ValueSource;

using BGC.Parameters;

/// <summary>
/// Maps a difficulty level to a value.
/// </summary>
public interface IDifficultyTranslation : IPropertyGroup
{
    void Initialize();

    double GetValue(int difficulty);
}
