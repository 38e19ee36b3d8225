/*
 * Shows one featured session statistic: either a dollar total or a highest level. When it
 * transitions in, it writes the previous value and title into the stat item, picks a sprite and
 * suffix from the feature type, and hides itself for type None. If the value changed, the pop
 * effect animates from the previous value to the current one.
 */
using ActivityUx;
using JetBrains.Annotations;
using UnityEngine;

namespace DorbeDex.Feedback
{
    public class FeaturedStatView : FeedbackStatView
    {
        FeaturedStatViewElements _elements => Elements<FeaturedStatViewElements>();
        FeaturedStatProperties _properties => PresentationProperties<FeaturedStatProperties>();

        public void SetValue(string value, string title)
        {
            _elements.statItemView.SetStatStringValue(value);
            _elements.statItemView.SetStatTitle(title);
        }

        protected override void DoTransIn([CanBeNull] ITransitionProperties properties)
        {
            string suffix = "";
            
            // The previous value is shown first, so the pop effect can count up from it. A null
            // title becomes an empty label.
            SetValue($"{_properties.prevValue}", _properties.title ?? "");
            
            switch (_properties.type)
            {
                case SessionFeedbackModel.FeatureType.None:
                    // TransInDone is still reached after hiding, so the transition completes.
                    gameObject.SetActive(false);
                    break;
                
                case SessionFeedbackModel.FeatureType.Dollars:
                    _elements.statItemViewImage.sprite = _elements.cashEarnedSprite;
                    suffix = "<sup>$</sup>";
                    break;
                
                case SessionFeedbackModel.FeatureType.Levels:
                    _elements.statItemViewImage.sprite = _elements.highestLevelSprite;
                    break;
            }

            if (_properties.changed)
            {
                // Both values are cast to int, which truncates. For example, 2.75 to 3.5 animates
                // from 2 to 3.
                _elements.popEffect.PopScore(
                    (int)_properties.prevValue, 
                    (int)_properties.currValue, 
                    suffix, 
                    _properties.type,
                    null
                );
            }

            TransInDone();
        }
    }

    /// <summary>
    /// Filled by the caller with one box's values. Here, changed controls whether the pop effect
    /// runs.
    /// </summary>
    public class FeaturedStatProperties : IActivityPresentationProperties
    {
        public float prevValue;
        public float currValue;
        public string title;

        public bool changed;
        public SessionFeedbackModel.FeatureType type;
    }
}
