namespace GoNoGo
{
    /// <summary>
    /// What happened to one collectible: when it appeared and when it was tapped (epoch ms), -1
    /// when its response window ended untapped.
    /// </summary>
    public class GoNoGoCollectibleResponse
    {
        public double AppearTimeEpoch;
        public double ResponseTimeEpoch;
    }
}
