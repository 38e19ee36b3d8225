namespace ActivityUx
{
    /// <summary>
    /// What an activity ended with, and which activity it was.
    /// </summary>
    public interface IActivityResult
    {
        Activity activity { get; set; }
    }
}
