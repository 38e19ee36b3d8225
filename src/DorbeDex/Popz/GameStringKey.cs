namespace DorbeDex.Popz
{
    /// <summary>
    /// Keys of the Popz game's texts.
    /// </summary>
    public enum GameStringKey
    {
        scene_bronze_name,
        scene_silver_name,
        scene_gold_name
    }
}
