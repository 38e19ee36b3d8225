using TaskPattern;
using NewMuri.Core;

namespace DalbeVia
{
	/// <summary>
	/// A view contatiner for generic response stage shapes
	/// </summary>
	public class DalbeViaResponseViewElements : CoreResponseViewElements
	{
		/// <summary>
		/// itemA is answer 1, itemB answer 2.
		/// </summary>
		public DalbeViaResponseItemViewElements itemA;
		public DalbeViaResponseItemViewElements itemB;
	}
}
