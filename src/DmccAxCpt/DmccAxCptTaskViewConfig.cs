/*
 * Holds one flag, includeProgess, for the DmccAxCpt task view.
 */
using UnityEngine;
using TaskPattern;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    public class DmccAxCptTaskViewConfig: ITaskViewConfig
    {
        public bool includeProgess;
    }
}
