// Stand-in for the DG.Tweening namespace (DOTween library): src only imports the namespace (`using DG.Tweening;`)
// and calls no DOTween member, so the stand-in holds just the library's entry class to make the namespace exist.
namespace DG.Tweening
{
    /// <summary>DOTween's entry class. No member is called by the project.</summary>
    public static class DOTween
    {
    }
}
