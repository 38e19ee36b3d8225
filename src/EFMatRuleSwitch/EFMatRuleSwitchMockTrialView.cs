/*
 * Draws the static mock trial for the rule-switch tutorial: one stimulus image with a text label
 * and two response buttons. Sprites and colours come from index 0 of the elements' stimulus set.
 * The left response is drawn with the square sprite in colour A and the right with the circle
 * sprite in colour B. ShowDefaultTrial picks the opening layout from the config's mock trial type,
 * and the tutorial view then calls the show, highlight, press and reset methods as sequence events
 * arrive. A press is shown by darkening the button's colour.
 */
using UnityEngine;
using UnityEngine.UI;

using KAUI;
using TaskPattern;
using EFMat;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialView : EFMatMockTrialView
    {
        /// <summary>
        /// Both casts give null when Elements or Config is another type; ShowDefaultTrial handles a
        /// null config, but the drawing methods need the rule-switch elements.
        /// </summary>
        private EFMatRuleSwitchMockTrialViewElements _elements => Elements as EFMatRuleSwitchMockTrialViewElements;
        private EFMatRuleSwitchMockTrialViewConfig _config => Config as EFMatRuleSwitchMockTrialViewConfig;
        /// <summary>
        /// Subtracted from each of the red, green and blue channels of a pressed button; see
        /// ImageColor.
        /// </summary>
        private float                               _darkenAmount = 0.65f;
        protected override bool DoPresent()
        {
            base.DoPresent();
            ShowDefaultTrial();
            
            return false;
        }
        protected override void AddListeners()
        {
            // Without a continue button there is nothing to wire, so listener setup is skipped.
            if (ContinueButton == null)
            {
                return;
            }

            // Removing first keeps repeated AddListeners calls from attaching TappedContinue more
            // than once.
            RemoveListeners();
            ContinueButton.onClick.AddListener(TappedContinue);
        }
        
        public override void ShowDefaultTrial()
        {
            Debug.Log($"++++ ShowDefaultTrial -  config: {_config}, Config: {Config}\n");
            // Without a rule-switch config, the mixed layout is used.
            if (_config == null)
            {
                ShowMockMixed();
                SetResponses();
                return;
            }

            Debug.Log($"++++ ShowDefaultTrial -  _config.mockTrialType: {_config.mockTrialType}\n");
            // Mixed and any value not listed both draw the mixed layout, and the responses are
            // then drawn in every case.
            switch (_config.mockTrialType)
            {
                case EFMatRuleSwitchMockTrialViewConfig.MockTrialType.Colors:
                    ShowMockColors();
                    break;
                case EFMatRuleSwitchMockTrialViewConfig.MockTrialType.Shapes:
                    ShowMockShapes();
                    break;
                case EFMatRuleSwitchMockTrialViewConfig.MockTrialType.Mixed:
                    ShowMockMixed();
                    break;
                default:
                    ShowMockMixed();
                    break;
            }

            SetResponses();
        }
        
        /// <summary>
        /// The Colors layout is the circle in colour A labelled "Color"; Shapes differs only in its
        /// "Shape" label, and Mixed uses colour B with "Shape".
        /// </summary>
        public void ShowMockColors()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Color";
        }

        public void ShowMockShapes()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Shape";
        }

        public void ShowMockMixed()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorB();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Shape";
        }

        public void ShowPressRight()
        {
            ImageColor(_elements.responseViewElements.responseB.image, ColorB(), true);
        }

        public void ShowPressLeft()
        {
            ImageColor(_elements.responseViewElements.responseA.image, ColorA(), true);
        }

        /// <summary>
        /// ShowStims1 and ShowStims2 draw the same circle in colour A and differ only in the label,
        /// "Shape" then "Color"; both redraw the responses.
        /// </summary>
        public void ShowStims1()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Shape";
            SetResponses();
        }

        public void ShowStims2()
        {
            _elements.stimulusViewElements.stimViewElements.image.sprite = Circle();
            _elements.stimulusViewElements.stimViewElements.image.color = ColorA();
            _elements.stimulusViewElements.stimViewElements.label.color = Color.white;
            _elements.stimulusViewElements.stimViewElements.label.text = "Color";
            SetResponses();
        }

        public void HighlightTarget()
        {
            // Only the label turns green; it stays green until a show method resets the label
            // colour.
            _elements.stimulusViewElements.stimViewElements.label.color = Color.green;
        }

        public void ResetPresses()
        {
            // Restores both buttons to the same base colours that SetResponses uses.
            ImageColor(_elements.responseViewElements.responseA.image, ColorA(), false);
            ImageColor(_elements.responseViewElements.responseB.image, ColorB(), false);
        }

        private void SetResponses()
        {
            _elements.responseViewElements.responseA.image.sprite = Square();
            _elements.responseViewElements.responseA.image.color = ColorA();
            _elements.responseViewElements.responseB.image.sprite = Circle();
            _elements.responseViewElements.responseB.image.color = ColorB();
        }
        
        private Sprite Circle()
        {
            return Shape(true);
        }

        private Sprite Square()
        {
            return Shape(false);
        }
        
        /// <summary>
        /// Reads index 0 of the stimulus set; Circle passes true and Square passes false. If the
        /// entry is not a sprite item, the cast gives null and reading sprite throws.
        /// </summary>
        private Sprite Shape(bool isA)
        {
            return (_elements.stimulusSet.GetShape(isA, 0) as EFMatCongruencyStimulusSetItemSprite).sprite;
        }

        /// <summary>
        /// ColorA and ColorB read the two colours at index 0 of the stimulus set, chosen by the
        /// true or false flag.
        /// </summary>
        private Color ColorA()
        {
            return (_elements.stimulusSet.GetColor(true, 0) as IEFMatCongruencyStimulusSetItemColor).color;
        }

        private Color ColorB()
        {
            return (_elements.stimulusSet.GetColor(false, 0) as IEFMatCongruencyStimulusSetItemColor).color;
        }

        public void ImageColor(Image image, Color baseColor, bool selected)
        {
            // Example: base (1.0, 0.8, 0.7) with 0.65 darkening becomes (0.35, 0.15, 0.05). The
            // three-argument Color constructor sets alpha to 1, so the base alpha is not kept.
            image.color = selected ? new Color(baseColor.r - _darkenAmount, baseColor.g - _darkenAmount, baseColor.b - _darkenAmount) : baseColor;
        }
    }
}
