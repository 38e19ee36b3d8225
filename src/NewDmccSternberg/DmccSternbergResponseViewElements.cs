/*
 * The two response buttons: buttonA reports index 0 and buttonB index 1.
 */
using UnityEngine;
using NewMuri.Core;
using NewMuri;

namespace NewDmccSternberg
{
    public class DmccSternbergResponseViewElements : CoreResponseViewElements
    {
        public MuriButton buttonA;
        public MuriButton buttonB;
    }
}
