namespace BGC.Utility.FileBrowser
{
    /// <summary>
    /// The file browser scene's shared state. The scene itself is not part of the app here; only
    /// the scene it returns to is kept.
    /// </summary>
    public static class FileBrowser
    {
        /// <summary>The scene loaded when the file browser is closed.</summary>
        public static string ReturnToScene { get; set; }
    }
}
