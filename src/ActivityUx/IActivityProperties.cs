namespace ActivityUx
{
    /// <summary>
    /// What an activity is begun with (a screen's model).
    /// </summary>
    public interface IActivityProperties
    {
    }
}
