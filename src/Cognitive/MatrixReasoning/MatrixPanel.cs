/*
 * Builds a stack of grid rows under this panel and relays calls to them. GetRequestedSize picks a
 * square cell size. PreparePanel then adds or destroys row objects to reach the requested count,
 * giving each new row a grid layout and a MatrixRow that prepares its own slots. The other methods
 * index into or loop over the kept row list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Cognitive.MatrixReasoning {
public class MatrixPanel : MonoBehaviour {
	// Maintained list of the rows - used to quickly access existing UI elements
	List<GameObject> matrixRowList = new List<GameObject>();

	/// <summary>
	/// Returns the largest square that fits rows by columns inside this rect, using the vertical
	/// layout spacing on both axes. For example, a 600x400 rect with spacing 20, 2 rows and 3
	/// columns gives min((400-20)/2, (600-40)/3) = min(190, 186.7) = 186.7.
	/// </summary>
	public float GetRequestedSize(int rows, int columns) {
		var rectSize = gameObject.GetComponent<RectTransform>().rect;
		VerticalLayoutGroup matrixPanelLayout = gameObject.GetComponent<VerticalLayoutGroup>();
		float spacing_y = matrixPanelLayout.spacing;
		float spacing_x = matrixPanelLayout.spacing;
		float rect_height = rectSize.height;
		float rect_width = rectSize.width;
		float squareSizeHeight = (rect_height - ((rows - 1) * spacing_y)) / rows;
		float squareSizeWidth = (rect_width - ((columns - 1) * spacing_x)) / columns;

		return Math.Min(squareSizeHeight, squareSizeWidth);
	}

	public void PreparePanel(int rows, int columns, float squareSize, bool buttonSlots, GameObject matrixButtonPrefab, CoreTutorial.GeneralTutorialSceneObjectSource tutorialSceneObjectSource, string tutorialSceneObjectKey) {
		// Determine the number of rows to change by - no change, retain existing visual items, destroy surplus ones, or create new ones
		int rowdif = rows - matrixRowList.Count;
		// Equal counts return at once, so existing rows keep their earlier cell size and column
		// count.
		if(rowdif == 0) {
			return;
		}

		if(rowdif > 0) {
			for(int rowIndex = matrixRowList.Count; rowIndex < rows; rowIndex++) {
				GameObject row = new GameObject(string.Format("MatrixRow{0}", rowIndex));
				row.transform.SetParent(this.transform);
				row.transform.localScale = new Vector3(1f, 1f, 1f);
				// Registers the row under the key plus the row index; for example, key K and row 2
				// give K2.
				tutorialSceneObjectSource.SetEntry(string.Format("{0}{1}", tutorialSceneObjectKey, rowIndex), row, false);
				GridLayoutGroup rowLayout = row.AddComponent<GridLayoutGroup>();
				rowLayout.cellSize = new Vector2(squareSize, squareSize);
				rowLayout.spacing = new Vector2(20f, 20f);
				rowLayout.childAlignment = TextAnchor.MiddleCenter;
				rowLayout.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
				rowLayout.constraintCount = columns;
				MatrixRow matrixRow = row.AddComponent<MatrixRow>();
				matrixRow.PrepareSlots(rowIndex, columns, buttonSlots, matrixButtonPrefab, tutorialSceneObjectSource, tutorialSceneObjectKey);
				matrixRowList.Add(row);
			}
		} else {
			int count = 0;
			// Keeps the first rows children, and removes each later child from the list as well as
			// destroying it. For example, 4 existing rows with rows = 2 drop the third and fourth.
			foreach(Transform child in gameObject.transform) {
				if(++count > rows) {
					matrixRowList.Remove(child.gameObject);
					Destroy(child.gameObject);
				}
			}
		}
	}

	public void SetImage(int row, int column, Sprite image, MatrixReasoningEngine.ProblemSet formNumber) {
		if(row < matrixRowList.Count) {
			matrixRowList[row].GetComponent<MatrixRow>().SetImage(column, image, formNumber);
		} else {
			Debug.LogError(string.Format("Requested row out of bounds. Slot: {0} / {1}", row, matrixRowList.Count - 1));
		}
	}

	public void UpdateSelection(int selectionIndex) {
		foreach(var row in matrixRowList) {
			row.GetComponent<MatrixRow>().UpdateSelection(selectionIndex);
		}
	}

	public void PracticeHighlight(int correctIndex, int wrongIndex) {
		foreach(var row in matrixRowList) {
			row.GetComponent<MatrixRow>().PracticeHighlight(correctIndex, wrongIndex);
		}
	}

	public void SetUpButtons(MatrixReasoningEngine engine) {
		int choiceStartIndex = 0;
		foreach(var row in matrixRowList) {
			// Each row gets the index returned by the previous row, starting from 0.
			choiceStartIndex = row.GetComponent<MatrixRow>().SetUpButtons(engine, choiceStartIndex);
		}
	}
}
}
