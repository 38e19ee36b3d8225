using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EFMatCongruency;
using LightJson;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Reads the rule-switch task data archive, file by file: each "key.json" is the dataset of
    /// that key ("letter_practice", "number_assessment", "letternumber_practice"...), an array of
    /// trials {"type": "Letter" or "Number", "letter": "A", "number": "7"}. Other files are
    /// skipped.
    /// </summary>
    public class EFMatRuleSwitchDataHandler : IEFMatRuleSwitchDataAccessor
    {
        public Dictionary<string, EFMatCongruencyDataset> Datasets { get; } = new Dictionary<string, EFMatCongruencyDataset>();

        public bool IsComplete { get; private set; }

        public void HandleData(string path, byte[] bytes)
        {
            if (Path.GetExtension(path) != ".json")
            {
                return;
            }

            string key = Path.GetFileNameWithoutExtension(path);
            Datasets[key] = new EFMatCongruencyDataset
            {
                key = key,
                items = JsonValue.Parse(Encoding.UTF8.GetString(bytes)).AsJsonArray.Select(trial => new EFMatCongruencyDatasetItem
                {
                    letterNumTrialType = trial["type"].AsString == "Number" ? EFMatCongruencyDatasetItem.LetterNumTrialType.Number : EFMatCongruencyDatasetItem.LetterNumTrialType.Letter,
                    problemValueStimA = trial["letter"].AsString,
                    problemValueStimB = trial["number"].AsString
                }).ToList()
            };
        }

        public void Completed()
        {
            IsComplete = true;
        }
    }
}
