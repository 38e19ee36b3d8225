using System;

namespace CoreTP
{
    /// <summary>
    /// The instruction screens ("tros": intros and outros) a task shows before its trials. Configure
    /// hands over the screens' settings and the scene elements they are shown in; Begin shows them
    /// in order and calls done once the last one has been continued past.
    /// </summary>
    public interface ICoreTaskTros
    {
        ICoreTaskTros Configure(ICoreTaskTrosConfig config, ICoreTroActivityViewElements viewElements);

        void Begin(Action done);
    }
}
