using NewMuri;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// The two response buttons, driven by the trial sequence and labelled with the trial's two
    /// responses: 1 for buttonA, 2 for buttonB.
    /// </summary>
    public class LanneVoResponseView : SequenceButtonsResponseView
    {
        private LanneVoResponseViewConfig _config => Config as LanneVoResponseViewConfig;

        protected override GeneralTaskResponseKeyboardInputConfig KeyboardInputConfig => _config.keyboardInputConfig;

        protected override void SetupButtons()
        {
            ButtonElements.buttonA.labelText.text = _config.itemConfig.choiceA;
            ButtonElements.buttonB.labelText.text = _config.itemConfig.choiceB;
        }
    }
}
