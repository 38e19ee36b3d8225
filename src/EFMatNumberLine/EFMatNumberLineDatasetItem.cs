namespace EFMatNumberLine
{
    /// <summary>
    /// A number-line item; the stage picks which kind of numbers the line uses.
    /// </summary>
    public class EFMatNumberLineDatasetItem
    {
        public enum NumberSetLabel
        {
            WholeNumbers = 0,
            Fractions,
            Decimals
        }
    }
}
