/*
 * Squared trial that also carries the keyboard config, which VelveTorTask.NextTrial assigns.
 */
using TaskPattern;
using NewMuri;
using NewMuri.Core;
using NewVelveTor;
using JALVOTIA.Core;

namespace VelveTor
{
    public class VelveTorTaskTrial : SquaredTaskTrial
    {
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
    }
}
