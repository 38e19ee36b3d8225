/*
 * String-form flanker shown before or after a stimulus item; OptTiming is text here, not an
 * ElementTiming.
 */
using UnityEngine;

using NewMuri;


namespace NewDmccStroop
{
    public class Flanker
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;
        public string OptTiming;
    }

}
