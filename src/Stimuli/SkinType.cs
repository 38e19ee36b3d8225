namespace Stimuli
{
    /// <summary>
    /// The look a task scene's SkinProvider dresses the task in. The values are what the stage
    /// editors' Skin dropdowns store; Default is another name for MuriDefault.
    /// </summary>
    public enum SkinType
    {
        MuriDefault = 0,
        GoNoGoStim = 1,
        Ribbon = 2,
        PAC = 3,
        Default = MuriDefault
    }
}
