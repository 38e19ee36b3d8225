using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// The screen around a congruency task's trials; GetElements gives its parts (the remedial
    /// splash starts hidden).
    /// </summary>
    public class EFMatCongruencyTaskView : GeneralTaskView
    {
        public EFMatCongruencyTaskViewElements GetElements => Elements as EFMatCongruencyTaskViewElements;

        protected override bool DoPresent()
        {
            GetElements?.remedialSplashViewElements.container.gameObject.SetActive(false);
            return false;
        }
    }
}
