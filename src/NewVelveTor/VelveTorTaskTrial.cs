/*
 * Squared trial that also carries the keyboard input config.
 */
using UnityEngine;
using TaskPattern;
using NewMuri;
using NewMuri.Core;

namespace NewVelveTor
{
    public class VelveTorTaskTrial : SquaredTaskTrial
    {
        public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
