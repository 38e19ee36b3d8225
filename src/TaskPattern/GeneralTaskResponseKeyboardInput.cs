namespace TaskPattern
{
    /// <summary>
    /// Keyboard answer settings: whether keys are on, and the keys as a ", "-separated list of
    /// KeyCode names.
    /// </summary>
    public class GeneralTaskResponseKeyboardInput
    {
        public bool keysEnabled;
        public string keyString;
    }
}
