using BGC.Parameters;

namespace NewMuri
{
    /// <summary>
    /// The feedback settings group of the MURI-style task stages (NewMuriStarter, NewMuriMulti,
    /// GoNoGo, Skinning). Stage infos offer it as their one "Feedback Settings" choice and the task
    /// configs (NewVelveTor, Chegss, MatchToSample, EFMatFluency) carry it on to their response
    /// views. The group has no fields of its own.
    /// </summary>
    [PropertyChoiceTitle("Feedback Settings", "MuriFeedbackSettings")]
    public class MuriFeedbackSettings : CommonPropertyGroup
    {
    }
}
