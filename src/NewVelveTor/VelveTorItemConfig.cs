using UnityEngine;

namespace NewVelveTor
{
    /// <summary>
    /// What one trial shows: the stimulus word in its ink and the two response words in theirs.
    /// </summary>
    public class VelveTorItemConfig
    {
        public string stimWord;
        public Color stimColor;
        public string choiceA;
        public Color choiceAColor;
        public string choiceB;
        public Color choiceBColor;
    }
}
