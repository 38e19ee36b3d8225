namespace CoreTro
{
    /// <summary>
    /// The intro and outro screens a Core Tro stage may show. The screens are not in this
    /// fragment, so none is named.
    /// </summary>
    public enum CoreTroId
    {
    }
}
