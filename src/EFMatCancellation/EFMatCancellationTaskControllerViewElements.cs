using System.Collections.Generic;
using UnityEngine.UI;

namespace EFMatCancellation
{
    /// <summary>
    /// The cancellation scene's view elements, as its panel hands them to the bootstrapper: the
    /// row's cells (at most 8), each a button showing its picture.
    /// </summary>
    public class EFMatCancellationTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public List<Button> cells;
    }
}
