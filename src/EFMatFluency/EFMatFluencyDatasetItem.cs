using System;

namespace EFMatFluency
{
    /// <summary>
    /// One arithmetic item of a fluency dataset: num1, the operation symbol ("+", "-", "x", ":"),
    /// num2 and the answer.
    /// </summary>
    [Serializable]
    public class EFMatFluencyDatasetItem
    {
        public int num1;
        public int num2;
        public string operationSymbol;
        public int answer;
    }
}
