namespace GoNoGo
{
    /// <summary>
    /// Which navigation moves the task uses and shows buttons for; All is another name for
    /// UpDownLeftRight.
    /// </summary>
    public enum NavButtonLayout
    {
        UpDownLeftRight,
        LeftRight,
        UpDown,
        All = UpDownLeftRight
    }
}
