/// <summary>
/// What saving a named item did: nothing yet, saved it under a new name, replaced the item of that
/// name, or stopped because replacing needs the user's consent (OverwriteQuery) or replaces a
/// standard, downloaded item (OverwriteLocked).
/// </summary>
public enum SaveDataResult
{
    None,
    SavedNew,
    Overwritten,
    OverwriteLocked,
    OverwriteQuery
}
