using System.Collections.Generic;

namespace EFMatCorsi
{
    /// <summary>
    /// One Corsi trial: the blocks (indexes) lit in order.
    /// </summary>
    public class EFMatCorsiDatasetItem
    {
        public enum StimType
        {
            SmallGopher = 0
        }

        public List<int> sequence = new List<int>();
    }
}
