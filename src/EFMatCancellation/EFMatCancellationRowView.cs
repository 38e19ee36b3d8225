using System.Collections.Generic;
using BGC.Utility;
using TaskPattern;
using UnityEngine.UI;

namespace EFMatCancellation
{
    /// <summary>
    /// Shows a row ("row"): each cell of the row shows its picture (a blank placeholder, its name
    /// as the cell's caption) and can be tapped once, which crosses it out; the other cells hide.
    /// Taps count only while the row shows.
    /// </summary>
    public class EFMatCancellationRowView : GeneralTaskResponseView
    {
        private bool _taking;

        public List<int> Taps { get; } = new List<int>();
        public double PresentationTime { get; private set; }

        private List<Button> _cells => ((EFMatCancellationTaskControllerViewElements)Elements).cells;

        protected override void AddListeners()
        {
            RemoveListeners();
            for (int i = 0; i < _cells.Count; i++)
            {
                int cell = i;
                _cells[i].onClick.AddListener(() => TappedButton(cell));
            }
        }

        protected override void RemoveListeners()
        {
            _cells.ForEach(cell => cell.onClick.RemoveAllListeners());
        }

        public override void ShowElement(string key, object content = null)
        {
            var config = (EFMatCancellationTrialConfig)content;
            Taps.Clear();
            _taking = true;
            PresentationTime = Epoch.Time;
            for (int i = 0; i < _cells.Count; i++)
            {
                bool inRow = i < config.cells.Count;
                _cells[i].gameObject.SetActive(inRow);
                _cells[i].interactable = inRow;
                if (inRow)
                {
                    int value = config.cells[i];
                    _cells[i].GetComponentInChildren<Text>().text = config.pictures[EFMatCancellationTrialConfig.PictureIndex(value)];
                }
            }
        }

        public override void HideElement(string key)
        {
            _taking = false;
            _cells.ForEach(cell => cell.gameObject.SetActive(false));
        }

        protected override void TappedButton(int index)
        {
            if (!_taking || Taps.Contains(index))
            {
                return;
            }
            Taps.Add(index);
            _cells[index].interactable = false;
        }
    }
}
