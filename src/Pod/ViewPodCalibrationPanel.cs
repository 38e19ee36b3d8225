/*
 * Shows a single calibration profile, a comparison of two profiles, or a validation result as a
 * table of levels per signal type and frequency. Each public View method picks an
 * IViewPodCalibration to read from, or an empty view when an input is null. FinishSetup fills the
 * type dropdown and date, then calls TypeSelectionChanged, which fills the frequency dropdown and
 * calls FrequencySelectionChanged to build the rows and the largest-error readout. Initialize must
 * run before the back button is pressed, because its listener uses menuManager. FocusLost drops
 * the current view and clears both dropdowns.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Audio.Audiometry;
using BGC.UI.Panels;
using UnityEngine;
using UnityEngine.UI;

namespace Pod
{
    /// <summary>
    /// Panel for viewing a calibration profile.
    /// </summary>
    public class ViewPodCalibrationPanel : ModePanel
    {
        [Header("Panel UI")]
        [SerializeField] private Button backButton;
        [SerializeField] private Dropdown typeDropdown;
        [SerializeField] private Dropdown frequencyDropdown;
        [SerializeField] private Text calibrationDateText;
        [SerializeField] private Text largestErrorText;
        [SerializeField] private RectTransform tableContent;
        [Header("Prefabs")]
        [SerializeField] private GameObject freqRowPrefab;

        /// <summary>
        /// Set by Initialize; until then the back button's listener has no manager to call.
        /// </summary>
        private MenuManager menuManager;
        /// <summary>
        /// The data source behind every lookup; replaced by each View call and set to null by
        /// FocusLost, after which FrequencySelectionChanged returns early.
        /// </summary>
        private IViewPodCalibration viewPodCalibration;
        /// <summary>
        /// Index-aligned with the frequencyDropdown entries, so entry i shows frequencies[i]. It is
        /// null when the selected type has neither frequencies nor a broadband entry.
        /// </summary>
        private List<double> frequencies;

        private void Awake()
        {
            // Listeners are registered once here; the View methods only swap the data source and
            // refill the dropdowns.
            backButton.onClick.AddListener(() =>
            {
                menuManager.PopWindowState(false);
            });
            typeDropdown.onValueChanged.AddListener(TypeSelectionChanged);
            frequencyDropdown.onValueChanged.AddListener(FrequencySelectionChanged);
        }

        /// <summary>
        /// Initialize this panel.
        /// </summary>
        /// <param name="menuManager">The <see cref="MenuManager"/>.</param>
        public void Initialize(MenuManager menuManager)
        {
            this.menuManager = menuManager;
        }

        /// <summary>
        /// Sets the view to no calibration.
        /// </summary>
        private void ViewNoCalibration()
        {
            this.viewPodCalibration = new ViewNoPodCalibration();
            // Passing false leaves the type dropdown as it was, so the empty view refreshes the
            // table without offering the four standard types.
            FinishSetup(false);
        }

        /// <summary>
        /// Sets the view to a single calibration.
        /// </summary>
        /// <param name="calibrationProfile">The calibration to view.</param>
        public void ViewSingleCalibration(CalibrationProfile calibrationProfile)
        {
            if (calibrationProfile == null)
            {
                ViewNoCalibration();
                return;
            }

            this.viewPodCalibration = new ViewPodSingleCalibration(calibrationProfile);
            FinishSetup(true);
        }

        /// <summary>
        /// Sets the view to a comparison of two calibrations.
        /// </summary>
        /// <param name="calibrationProfile1">The first calibration to compare.</param>
        /// <param name="calibrationProfile2">The second calibration to compare.</param>
        public void ViewCompareCalibration(CalibrationProfile calibrationProfile1, CalibrationProfile calibrationProfile2)
        {
            if (calibrationProfile1 == null || calibrationProfile2 == null)
            {
                ViewNoCalibration();
                return;
            }

            this.viewPodCalibration = new ViewPodCompareCalibration(calibrationProfile1, calibrationProfile2);
            FinishSetup(true);
        }

        /// <summary>
        /// Sets the view to a validation.
        /// </summary>
        /// <param name="validationResults">The validation to view.</param>
        public void ViewValidation(ValidationResults validationResults)
        {
            if (validationResults == null)
            {
                ViewNoCalibration();
                return;
            }

            this.viewPodCalibration = new ViewPodValidation(validationResults);
            FinishSetup(true);
        }

        /// <summary>
        /// Finishes the setup process.
        /// </summary>
        /// <param name="standardTypes">If <c>true</c>, fill the <see cref="typeDropdown"/> with the standard types and select the first one.</param>
        private void FinishSetup(bool standardTypes)
        {
            // The list order must match the FrequencySource values, because TypeSelectionChanged
            // casts the dropdown index straight to FrequencySource.
            if (standardTypes)
            {
                typeDropdown.ClearOptions();
                typeDropdown.AddOptions(new List<string>
                {
                    "Pure Tone",
                    "Narrowband",
                    "Broadband",
                    "Oscillator",
                });
                typeDropdown.value = 0;
            }

            calibrationDateText.text = viewPodCalibration.GetCalibrationDate();
            // Called directly because assigning an unchanged dropdown value does not raise
            // onValueChanged. Without this call, a panel already at index 0 would keep showing
            // stale rows.
            TypeSelectionChanged(0);
        }

        /// <summary>
        /// Handles changing the calibration type.
        /// </summary>
        /// <param name="newIndex">The current <see cref="typeDropdown"/> index.</param>
        private void TypeSelectionChanged(int newIndex)
        {
            frequencyDropdown.ClearOptions();
            // The cast relies on the dropdown index order noted in FinishSetup, so index 2 reads
            // as BroadBand.
            var calibratedFrequencies = viewPodCalibration.GetFrequencies((FrequencySource)newIndex);
            // A null set stops before frequencies or the table are touched.
            if (calibratedFrequencies == null)
            {
                return;
            }

            if (calibratedFrequencies.Count > 0)
            {
                frequencies = calibratedFrequencies.ToList();
                // Labels follow the ascending order of the returned set, so 1000 shows as "1000
                // Hz".
                frequencyDropdown.AddOptions(frequencies.Select(d => $"{d} Hz").ToList());
                frequencyDropdown.value = 0;
                FrequencySelectionChanged(0);
            }
            else
            {
                // Broadband data has no frequency list, and its points are looked up without a
                // frequency. A single placeholder entry with frequency 0.0 lets its table still be
                // shown.
                if ((FrequencySource)newIndex == FrequencySource.BroadBand) // broadband
                {
                    frequencies = new List<double> { 0.0 };
                    frequencyDropdown.AddOptions(new List<string> { "Broadband" });
                    frequencyDropdown.value = 0;
                    FrequencySelectionChanged(0);
                }
                else
                {
                    frequencies = null;
                    frequencyDropdown.AddOptions(new List<string> { "n/a" });
                    frequencyDropdown.value = 0;
                    // Passing -1 makes FrequencySelectionChanged hide every row and return, which
                    // leaves an "n/a" type with an empty table.
                    FrequencySelectionChanged(-1);
                }
            }
        }

        /// <summary>
        /// A pool of row objects that grows to the longest table seen so far and is never shrunk.
        /// Rows past the current level count stay hidden.
        /// </summary>
        private readonly List<GameObject> tableRowObjects = new List<GameObject>();

        /// <summary>
        /// Handles changing the calibrated frequency.
        /// </summary>
        /// <param name="newIndex">The new <see cref="frequencyDropdown"/> index.</param>
        private void FrequencySelectionChanged(int newIndex)
        {
            // Hiding every row first keeps rows from a longer earlier table from showing under a
            // shorter one.
            foreach (var row in tableRowObjects)
            {
                row.SetActive(false);
            }

            if (viewPodCalibration == null || frequencies == null || newIndex < 0 || newIndex >= frequencies.Count)
            {
                return;
            }

            double selectedFrequency = frequencies[newIndex];
            var levels = viewPodCalibration.GetLevels((FrequencySource)typeDropdown.value, selectedFrequency);
            // Adds only the rows still missing. For example, a pool of 5 and 8 levels creates 3
            // new rows, which start hidden until filled below.
            while (tableRowObjects.Count < levels.Count)
            {
                var newRow = Instantiate(freqRowPrefab, tableContent, false);
                newRow.SetActive(false);
                tableRowObjects.Add(newRow);
            }

            for (int i = 0; i < levels.Count; i++)
            {
                var level = levels[i];
                var tableRow = tableRowObjects[i];
                // The row prefab must have its level, left and right Text components as children
                // 0, 1 and 2, in that order.
                var soundLevelText = tableRow.transform.GetChild(0).GetComponent<Text>();
                var leftLevelText = tableRow.transform.GetChild(1).GetComponent<Text>();
                var rightLevelText = tableRow.transform.GetChild(2).GetComponent<Text>();
                soundLevelText.text = level.Item1;
                leftLevelText.text = level.Item2;
                rightLevelText.text = level.Item3;
                tableRow.SetActive(true);
            }

            var largestError = viewPodCalibration.GetLargestError((FrequencySource)typeDropdown.value, selectedFrequency);
            largestErrorText.text = $"{largestError:F1} dB";
            // The value is shown rounded to one decimal, so 2.46 reads "2.5 dB". It turns red once
            // it reaches the shared error threshold.
            largestErrorText.color = largestError >= AudiometricCalibration.GetCalibrationErrorThreshold() ? Color.red : Color.green;
        }

        /// <inheritdoc cref="Panel"/>
        public override void FocusAcquired()
        {
        }

        /// <inheritdoc cref="Panel"/>
        public override void FocusLost()
        {
            // Clearing the view makes any dropdown event fired before the next View call return
            // without reading data.
            viewPodCalibration = null;
            typeDropdown.ClearOptions();
            frequencyDropdown.ClearOptions();
        }
    }
}
