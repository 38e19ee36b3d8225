using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// Shows the sequence one item at a time, each for the encode time with the gap between items;
    /// presenting is done after the last item's gap.
    /// </summary>
    public class RecollectSpanStimulusView : GeneralTaskView
    {
        private RecollectSpanTaskControllerViewElements _elements => Elements as RecollectSpanTaskControllerViewElements;

        protected override bool DoPresent()
        {
            _elements.itemButtons.ForEach(button => button.gameObject.SetActive(false));
            _elements.backspaceButton.gameObject.SetActive(false);
            _elements.responseText.text = "";
            ShowItem(0);
            return true;
        }

        private void ShowItem(int index)
        {
            var config = (RecollectSpanViewConfig)Config;
            if (index >= config.sequence.Length)
            {
                _elements.stimulusText.text = "";
                PresentDone();
                return;
            }
            _elements.stimulusText.text = config.sequence[index].ToString();
            RunAfterDelay(config.timing.encodeTime, () =>
            {
                _elements.stimulusText.text = "";
                RunAfterDelay(config.timing.isiTime, () => ShowItem(index + 1));
            });
        }
    }
}
