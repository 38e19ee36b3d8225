/// <summary>
/// The look a task scene is shown in; stage infos store it as its integer. Default, WIRCS,
/// EFMat and ADHD are the EFMat stages' choices (0 to 3), the others the MURI tasks'.
/// </summary>
public enum SkinType
{
    Default = 0,
    WIRCS = 1,
    EFMat = 2,
    ADHD = 3,
    MuriDefault,
    GoNoGoStim,
    Ribbon,
    PAC
}
