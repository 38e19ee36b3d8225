using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Shows what the trial sequences ask for on its label: "Cue" shows the cue and "Probe" the
  /// probe, each in its colour; "ITI" and "Delay" leave the label blank. Hiding an element clears
  /// the label if that element is on it.
  /// </summary>
  public class DmccCuedTaskSwitchingStimulusView : GeneralTaskView
  {
    private string _shownKey;

    private DmccCuedTaskSwitchingStimulusViewElements _elements =>
      Elements as DmccCuedTaskSwitchingStimulusViewElements;
    private DmccCuedTaskSwitchingStimulusViewConfig _config => Config as DmccCuedTaskSwitchingStimulusViewConfig;

    protected override bool DoPresent()
    {
      _elements.container.gameObject.SetActive(true);
      Clear();
      return false;
    }

    protected override bool DoDismiss()
    {
      Clear();
      _elements.container.gameObject.SetActive(false);
      return false;
    }

    public override void ShowElement(string key, object content = null)
    {
      DmccCuedTaskSwitchingItemConfig item = _config.itemConfig;
      switch (key)
      {
        case "Cue":
          Show(key, item.cue, item.cueColor);
          break;
        case "Probe":
          Show(key, item.probe, item.probeColor);
          break;
        default:
          Clear();
          break;
      }
    }

    public override void HideElement(string key)
    {
      if (key == _shownKey)
      {
        Clear();
      }
    }

    private void Show(string key, string text, UnityEngine.Color color)
    {
      _shownKey = key;
      _elements.label.text = text ?? "";
      _elements.label.color = color;
    }

    private void Clear()
    {
      _shownKey = null;
      _elements.label.text = "";
    }
  }
}
