/*
 * Solvirel task view whose private accessors recast the base Elements and Config to VelveTor types
 * on each read. It adds no behavior.
 */
using UnityEngine;
using TaskPattern;
using NewMuri;
using NewVelveTor;

namespace VelveTor
{
    public class VelveTorTaskView : SolvirelTaskView
    {
        private VelveTorTaskViewElements _elements {
            get {
                return Elements as VelveTorTaskViewElements;
            }
        }
        private VelveTorTaskViewConfig _config {
            get {
                return Config as VelveTorTaskViewConfig;
            }
        }
    }
}
