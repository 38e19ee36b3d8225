/*
 * Holds inspector-assigned references to the calibration view panel's controls, texts and table
 * container, and to the prefab used for each frequency row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pod
{
	public class ViewPodCalibrationObjects : MonoBehaviour
	{
		[Header ("Panel UI")] 
		public Button backButton;
		public Dropdown typeDropdown;
		public Dropdown frequencyDropdown;
		public Text calibrationDateText;
		public Text largestErrorText;
		public RectTransform tableContent;

		[Header ("Prefabs")] 
		public GameObject freqRowPrefab;
	}
}
