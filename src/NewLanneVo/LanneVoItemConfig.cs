/*
 * Per-trial display data: left and right sprites, two choice labels.
 */
using UnityEngine;

namespace NewLanneVo
{
    public class LanneVoItemConfig
    {
        public Sprite stimLeft;
        public Sprite stimRight;
        public string choiceA;
        public string choiceB;
    }
}
