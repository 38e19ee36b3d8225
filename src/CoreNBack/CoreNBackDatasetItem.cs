namespace CoreNBack
{
    /// <summary>
    /// One n-back stimulus; the kinds of pictures a stimulus set holds.
    /// </summary>
    public class CoreNBackDatasetItem
    {
        public enum StimType
        {
            Veggies,
            Animals,
            Vehicles
        }
    }
}
