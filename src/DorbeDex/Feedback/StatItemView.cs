/*
 * Shows one stat as a value and title with a decorative variant. StatItemViewProperties supplies
 * the value, title, high-score flag and variant index. On trans-in, StatItemView writes these to
 * its labels, switches the front and back decoration lists to the variant and tints the value
 * label. The two subclasses add other ways of writing the value text.
 */
using System.Collections.Generic;
using ActivityUx;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;


namespace DorbeDex.Feedback {

    public class StatItemViewProperties : IActivityPresentationProperties {   
        public bool isHighscore;
        public string statValue;
        public string statTitle;
        public int variantIndex;
    }

    public class StatItemFloatView : StatItemView {
        
        public override void SetStatValue(string value) {
            _elements.lblValue.text = string.Format("{0:F1}", value);
        }
    }

    public class StatItemStringView : StatItemView {
        public void SetStatStringValue(string value) {
            _elements.lblValue.text = value;
        }
    }

    public class StatItemView : FeedbackStatView {
        
        protected StatItemViewProperties _properties { get { return PresentationProperties<StatItemViewProperties>(); } }
        protected StatItemViewElements _elements { get { return Elements<StatItemViewElements>(); } }
        
        public virtual void SetStatValue(string value) {
            // A null value shows as empty text.
            _elements.lblValue.text = value ?? "";
        }

        public void SetStatTitle(string title) {
            _elements.lblTitle.text = title;
        }

        public void ShowHighScore(bool isHighscore) {}

        public void ShowVariant(int variantIndex) {
            ShowDecorVariant(_elements.decorBackItems, variantIndex);
            ShowDecorVariant(_elements.decorFrontItems, variantIndex);
            ShowValueLabelColorVariant(variantIndex);
        }

        /// <summary>
        /// A null list is left alone; an empty list or an index past the end hides every item;
        /// otherwise only the item at variantIndex is active. With three items, variant 1 shows
        /// only the second and variant 3 hides all. A negative index also hides all, as no position
        /// matches.
        /// </summary>
        protected void ShowDecorVariant(List<Transform> items, int variantIndex) {
            if (items == null)
                return;
            
            if (items.Count < 1 || variantIndex >= items.Count) {
                for (var i = 0; i < items.Count; ++i) {
                    items[i].gameObject.SetActive(false);
                }
                return;
            }
            
            for (var i = 0; i < items.Count; ++i) {
                items[i].gameObject.SetActive(i == variantIndex);
            }
        }

        /// <summary>
        /// An index past the end of the color list leaves the current label color.
        /// </summary>
        protected void ShowValueLabelColorVariant(int variantIndex) {
            if (_elements.lblValueColors == null)
                return;
            if (_elements.lblValueColors.Count < 1 || variantIndex >= _elements.lblValueColors.Count)
                return;
            
            _elements.lblValue.color = _elements.lblValueColors[variantIndex];
        }

        protected void ShowTitleLabelVariant(int variantIndex) {
            if (_elements.lblTitle == null)
                return;
            
            // A title of "score" in any letter case is kept. Otherwise variants 0 and 1 read ITEMS
            // COLLECTED, 2 and 3 read CORRECT ANSWERS, and any other index falls back to ITEMS
            // COLLECTED with a log.
            if (_elements.lblTitle.text.ToLower() == "score")
                return;
            
            string titleText;
            switch (variantIndex) {
                case 0:
                case 1:
                    titleText = "ITEMS COLLECTED";
                    break;
                
                case 2:
                case 3:
                    titleText = "CORRECT ANSWERS";
                    break;
                
                default:
                    titleText = "ITEMS COLLECTED";
                    Debug.Log($"Unrecognized decoration variant: {variantIndex}");
                    break;
            }
            _elements.lblTitle.text = titleText;
        }

        protected override void DoTransIn([CanBeNull] ITransitionProperties properties) {
            // Everything is applied from the current presentation properties each time the view
            // transitions in, before TransInDone.
            SetStatValue(_properties.statValue);
            SetStatTitle(_properties.statTitle);
            ShowHighScore(_properties.isHighscore);
            ShowVariant(_properties.variantIndex);
            TransInDone();
        }
    }
}
