using System.Globalization;
using System.Linq;
using BGC.Parameters;
using UnityEngine;

namespace GoNoGo
{
    /// <summary>
    /// The lane arrow opacity for each discriminability difficulty, from difficulty 1 up, as a
    /// comma-separated list ("1, 0.8, 0.6"); difficulties past the list keep its last value.
    /// </summary>
    [PropertyChoiceTitle("Discriminability Difficulties", "DiscriminabilityDifficultyConfig")]
    [StringFieldDisplay("LaneArrowsAlphas", "Lane Arrows Opacity by Difficulty", "1, 0.8, 0.6, 0.4, 0.2")]
    public class DiscriminabilityDifficultyConfig : CommonPropertyGroup
    {
        [DisplayInputField("LaneArrowsAlphas")]
        public string LaneArrowsAlphas { get; set; }

        public DiscriminabilityDifficultyLevel GetLevel(int difficulty)
        {
            float[] alphas = (LaneArrowsAlphas ?? "").Split(',')
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            float alpha = alphas.Length == 0 ? 1f : alphas[Mathf.Clamp(difficulty - 1, 0, alphas.Length - 1)];
            return new DiscriminabilityDifficultyLevel { Level = difficulty, LaneArrowsAlpha = alpha };
        }
    }
}
