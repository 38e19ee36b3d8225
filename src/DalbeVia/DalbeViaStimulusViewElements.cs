using System.Collections.Generic;
using TaskPattern;
using NewMuri.Core;
using UnityEngine.UI;

namespace DalbeVia
{
	/// <summary>
	/// A view contatiner for stimulus display shapes
	/// </summary>
	public class ZentatixFlankerArrows : CoreStimulusViewElements
	{
		/// <summary>
		/// Images in display order, one per arrow character.
		/// </summary>
		public List<Image> images;
	}

	public class DalbeViaStimulusViewElements : CoreStimulusViewElements
	{
		public ZentatixFlankerArrows arrows;
	}
}
