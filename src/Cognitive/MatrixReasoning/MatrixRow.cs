using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Cognitive.MatrixReasoning {
/// <summary>
/// One row of the matrix panel: its cells, plain images or choice buttons made from a prefab. A
/// cell's background shows when its choice is selected, green or red for the practice's correct
/// and wrong choices.
/// </summary>
public class MatrixRow : MonoBehaviour {
	List<MatrixImage> slots = new List<MatrixImage>();
	List<int> choiceIndices = new List<int>();

	public void PrepareSlots(int rowIndex, int columns, bool buttonSlots, GameObject matrixButtonPrefab, CoreTutorial.GeneralTutorialSceneObjectSource tutorialSceneObjectSource, string tutorialSceneObjectKey) {
		for(int column = 0; column < columns; column++) {
			GameObject slot;
			if(buttonSlots) {
				slot = Instantiate(matrixButtonPrefab, transform, false);
			} else {
				slot = new GameObject(string.Format("MatrixImage{0}", column), typeof(Image));
				slot.transform.SetParent(transform, false);
				new GameObject("Image", typeof(Image)).transform.SetParent(slot.transform, false);
				MatrixImage matrixImage = slot.AddComponent<MatrixImage>();
				matrixImage.background = slot.GetComponent<Image>();
				matrixImage.image = slot.transform.GetChild(0).GetComponent<Image>();
			}
			slot.name = string.Format("Slot{0}_{1}", rowIndex, column);
			slots.Add(slot.GetComponent<MatrixImage>());
			slots[column].background.enabled = false;
		}
	}

	public void SetImage(int column, Sprite image, MatrixReasoningEngine.ProblemSet formNumber) {
		slots[column].image.sprite = image;
	}

	public void UpdateSelection(int selectionIndex) {
		for(int i = 0; i < choiceIndices.Count; i++) {
			slots[i].background.color = Color.white;
			slots[i].background.enabled = choiceIndices[i] == selectionIndex;
		}
	}

	public void PracticeHighlight(int correctIndex, int wrongIndex) {
		for(int i = 0; i < choiceIndices.Count; i++) {
			bool correct = choiceIndices[i] == correctIndex;
			slots[i].background.color = correct ? Color.green : Color.red;
			slots[i].background.enabled = correct || choiceIndices[i] == wrongIndex;
		}
	}

	/// <summary>
	/// Numbers the row's choice buttons from choiceStartIndex, a tap telling the engine; returns the
	/// next row's first index.
	/// </summary>
	public int SetUpButtons(MatrixReasoningEngine engine, int choiceStartIndex) {
		choiceIndices.Clear();
		foreach(MatrixImage slot in slots) {
			int choiceIndex = choiceStartIndex + choiceIndices.Count;
			choiceIndices.Add(choiceIndex);
			Button button = slot.GetComponent<Button>();
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(() => engine.SelectChoice(choiceIndex));
		}
		return choiceStartIndex + choiceIndices.Count;
	}
}
}
