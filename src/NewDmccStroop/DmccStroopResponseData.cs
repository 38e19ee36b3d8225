/*
 * Serializable response entries as they appear in trial data: key, value, state, an element whose
 * colours are strings, and the OptKbKey string.
 */
using System;
using UnityEngine;

namespace NewDmccStroop
{
    [Serializable]
    public class DmccStroopDataSetResponseItem
    {
        public KeyCode Key;
        public string Value;
        public string State;
        public ResponseElement Element;
        public string OptKbKey;
    }

    [Serializable]
    public class ResponseElement
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;
    }
}
