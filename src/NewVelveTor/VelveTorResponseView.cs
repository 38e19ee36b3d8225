using NewMuri;
using TaskPattern;
using UnityEngine;

namespace NewVelveTor
{
    /// <summary>
    /// The two response buttons, driven by the trial sequence, each showing one response word in
    /// its ink colour: 1 for buttonA, 2 for buttonB.
    /// </summary>
    public class VelveTorResponseView : SequenceButtonsResponseView
    {
        private VelveTorResponseViewConfig _config => Config as VelveTorResponseViewConfig;

        protected override GeneralTaskResponseKeyboardInputConfig KeyboardInputConfig => _config.keyboardInputConfig;

        protected override void SetupButtons()
        {
            SetupButton(ButtonElements.buttonA, _config.itemConfig.choiceA, _config.itemConfig.choiceAColor);
            SetupButton(ButtonElements.buttonB, _config.itemConfig.choiceB, _config.itemConfig.choiceBColor);
        }

        private void SetupButton(MuriButton button, string word, Color ink)
        {
            button.activeAlpha = _config.enabledButtonAlpha;
            button.inactiveAlpha = _config.disabledButtonAlpha;
            button.labelText.text = word;
            button.labelText.color = ink;
        }
    }
}
