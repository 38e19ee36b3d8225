using DG.Tweening;
using UnityEngine;
using TaskPattern;
using JALVOTIA.Core;
namespace DmccAxCpt
{
    /// <summary>
    /// No fields of its own; used as a distinct trial config type.
    /// </summary>
    public class DmccAxCptTaskTrialConfig: CoreTaskTrialConfig
    {
        
    }
}
