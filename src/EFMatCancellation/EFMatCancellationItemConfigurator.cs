using System.Collections.Generic;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Takes a cancellation phase's rows in order, one per UpdateConfiguration, with the pictures
    /// of the row's cell values (a mixed phase's rows take dogs and cats in turn); Row is null once
    /// there is none.
    /// </summary>
    public class EFMatCancellationItemConfigurator : ITaskItemConfigurator
    {
        public List<List<int>> rows;
        public List<string[]> pictures;

        public List<int> Row { get; private set; }
        public string[] RowPictures { get; private set; }
        public int TrialIndex { get; private set; } = -1;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            return this;
        }

        public void UpdateConfiguration()
        {
            TrialIndex++;
            Row = TrialIndex < rows.Count ? rows[TrialIndex] : null;
            RowPictures = pictures[TrialIndex % pictures.Count];
        }
    }
}
