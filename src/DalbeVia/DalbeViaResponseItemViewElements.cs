using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using NewMuri;

namespace DalbeVia
{
    /// <summary>
    /// A subview container for parts of the button at the response stage 
    /// </summary>
    public class DalbeViaResponseItemViewElements : GeneralTaskResponseViewElements
	{
		/// <summary>
		/// Arrow row drawn inside this answer button.
		/// </summary>
		public ZentatixFlankerArrows arrows;

		public TMP_Text keyboardButtonText;
    }
}
