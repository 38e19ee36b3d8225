/*
 * Loads trial images from a folder and cuts each one into sprites. PrepareTestData reads the asset
 * list, slices each listed PNG into a 3 by 3 matrix and 8 choice sprites keyed by list position,
 * and records the zero-based answer. It then sets the trial order from a comma string, or else as
 * 0 up to the trial count. The getters look up those dictionaries by trial index, logging and
 * returning null or 0 when there is no entry.
 */
using BGC.IO;
using Downloadable;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Cognitive.MatrixReasoning {
public class MatrixReasoningAssets : MonoBehaviour {
	Dictionary<int, Sprite[,]> matrixDictionary = new Dictionary<int, Sprite[,]>();
	Dictionary<int, Sprite[]> choiceDictionary = new Dictionary<int, Sprite[]>();
	Dictionary<int, int> targetDictionary = new Dictionary<int, int>();
	List<string> baseNameList = new List<string>();
	int trialCount = 0;
	List<int> customList = new List<int>();
	float borderWidth = 12f;
	float borderHeight = 12f;

	public void PrepareTestData(DownloadableArchive archive, string assetListFile, string customTrialData, MatrixReasoningEngine.ProblemSet formNumber) {
		PrepareData(archive.FolderPath, assetListFile, formNumber);

		if(!string.IsNullOrEmpty(customTrialData)) {
			PrepareCustomTrialData(customTrialData);
		} else {
			//set up the standard order - incremental 0..max available
			customList.Clear();
			for(int i = 0; i < trialCount; i++) {
				customList.Add(i);
			}
		}
	}

	public void PrepareTutorialData(string assetListFile) {
	}

	void PrepareData(string dataPath, string assetListFile, MatrixReasoningEngine.ProblemSet formNumber) {
		// Forms 11 to 20 widen the gaps between cells; other forms use the current border fields,
		// which start at 12 by 12.
		if((int)formNumber >= 11 && (int)formNumber <= 20) {
			//form 3 png files need to be spaced slightly differently - 13f x 15.5f
			borderWidth = 13f;
			borderHeight = 15.5f;
		}
		baseNameList.Clear();
		matrixDictionary.Clear();
		choiceDictionary.Clear();
		targetDictionary.Clear();
		trialCount = 0;

		using(StreamReader reader = new StreamReader(System.IO.Path.Combine(dataPath, assetListFile))) {
			string line;
			// Reading stops at end of file or at the first empty line, so entries after a blank
			// line are ignored.
			while((line = reader.ReadLine()) != null && line != "") {
				string[] split = line.Split(",");
				if(split.Length < 2) {
					Debug.LogError("Invalid Line: " + line);
					continue;
				}
				if(baseNameList.Contains(split[0])) {
					Debug.LogError("Asset listed twice: " + split[0]);
					continue;
				}
				baseNameList.Add(split[0]);
				// Turns the file's one-based answer into a zero-based one, so name,3 stores 2; a
				// non-numeric answer makes int.Parse throw out of this method.
				int target = int.Parse(split[1]) - 1;
				if(target < 0) {
					Debug.LogError(string.Format("Invalid answer index: {0}", target));
				}
				// Keyed by the name's list position, the same index the sprite dictionaries use
				// below.
				targetDictionary.Add(baseNameList.Count - 1, target);
			}
		}
		float topY = 0f;
		for(int i = 0; i < baseNameList.Count; i++) {
			Texture2D tex = LoadPNG(DataManagement.PathForDataFile(dataPath, baseNameList[i] + ".png", true));
			// A missing or undecodable PNG leaves no entry for that index, so later lookups for it
			// log an error.
			if(tex == null) {
				Debug.LogError("Skipping assetname: " + baseNameList[i]);
				continue;
			}
			const float squareWidth = 178f;
			const float squareHeight = 178f;
			// Sprite rects count from the texture's bottom-left, so the top row's lower edge is
			// the height minus one cell. This is set while topY is still zero and reused for later
			// textures.
			if(topY == 0f) {
				topY = (float)tex.height - squareHeight;
			}
			Sprite[,] spriteArray = new Sprite[3, 3];
			for(int x = 0; x < 3; x++) {
				for(int y = 0; y < 3; y++) {
					// Cells are 178 px squares at pitch 178 + border. Vertical steps use
					// borderHeight, as for the choices.
					Sprite sprite = Sprite.Create(tex, new Rect((y * (squareWidth + borderWidth)) + (y == 4 ? -1f : 0), topY - (x * (squareHeight + borderHeight)), squareWidth, squareHeight), new Vector2(.5f, .5f));
					spriteArray[x, y] = sprite;
				}
			}
			Sprite[] choices = new Sprite[8];
			for(int i2 = 0; i2 < 8; i2++) {
				int row = (int)(i2 / 2f);
				int column = 3 + (i2 % 2);
				// Choices sit in columns 3 and 4, two per row over four rows. For example, i2 = 5
				// gives row 2 and column 4, so with 12 px borders x = 4 × 190 − 1 = 759 and y =
				// topY − 380.
				Sprite sprite = Sprite.Create(tex, new Rect((column * (squareWidth + borderWidth)) + (column == 4 ? -1f : 0), topY - (row * (squareHeight + borderHeight)), squareWidth, squareHeight), new Vector2(.5f, .5f));
				choices[i2] = sprite;
			}
			matrixDictionary.Add(i, spriteArray);
			choiceDictionary.Add(i, choices);
		}
		trialCount = baseNameList.Count; //number of prompts
	}

	void PrepareCustomTrialData(string customTrialData) {
		customList.Clear();
		//expecting a string of numbers separated by comma for form question index, as indexed by the provided assetlist.csv file
		List<string> dataList = string.Concat(customTrialData.Where(c => !char.IsWhiteSpace(c))).Split(",").ToList();
		for(int i = 0; i < dataList.Count; i++) {
			customList.Add(StringToInt(dataList[i]));
		}
	}

	/// <summary>
	/// Returns the live list, so changes made by a caller alter the trial order.
	/// </summary>
	public List<int> GetCustomTrialList() {
		return customList;
	}

	public int GetTrialCount() {
		if(customList != null) {
			return customList.Count;
		}
		return trialCount;
	}

	public Sprite GetSprite(int trial, int column, int row) {
		if(matrixDictionary.ContainsKey(trial)) {
			return matrixDictionary[trial][row, column];
		}

		Debug.LogError(string.Format("Trial out of range: {0}", trial));
		return null;
	}

	public Sprite GetChoiceSprite(int trial, int index) {
		if(choiceDictionary.ContainsKey(trial)) {
			return choiceDictionary[trial][index];
		}

		Debug.LogError(string.Format("Trial out of range: {0}", trial));
		return null;
	}

	public int GetAnswerIndex(int trial) {
		if(targetDictionary.ContainsKey(trial)) {
			return targetDictionary[trial];
		}

		Debug.LogError(string.Format("Trial out of range: {0}", trial));
		return 0;
	}

	static Texture2D LoadPNG(string filePath) {
		if(File.Exists(filePath)) {
			var texture = new Texture2D(2, 2, TextureFormat.BGRA32, false);
			if(texture.LoadImage(File.ReadAllBytes(filePath))) {
				return texture;
			}
		}

		return null;
	}

	/// <summary>
	/// A non-numeric entry, such as the empty one left by a trailing comma, becomes int.MaxValue
	/// instead of throwing.
	/// </summary>
	int StringToInt(string s) {
		int retval = int.MaxValue;
		try {
			retval = int.Parse(s);
		} catch(FormatException) {
		}
		return retval;
	}
}
}
