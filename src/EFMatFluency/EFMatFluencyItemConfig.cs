using System;

namespace EFMatFluency
{
    /// <summary>
    /// The equation a trial shows: num1, the operation symbol and num2.
    /// </summary>
    [Serializable]
    public class EFMatFluencyItemConfig
    {
        public int num1;
        public int num2;
        public string operation;
    }
}
