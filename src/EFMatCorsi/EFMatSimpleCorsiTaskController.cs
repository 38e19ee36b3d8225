namespace EFMatCorsi
{
    /// <summary>
    /// The simple Corsi span: blocks are tapped back in the order shown.
    /// </summary>
    public class EFMatSimpleCorsiTaskController : EFMatCorsiTaskController
    {
    }
}
