namespace PolyRules
{
    /// <summary>
    /// How an answer is given: a click on the answer (press and release), or the press alone.
    /// </summary>
    public enum PolyRulesInputMethod
    {
        Click,
        PointerDown
    }
}
