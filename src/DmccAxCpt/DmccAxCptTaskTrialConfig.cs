/*
 * Adds nothing to the core trial config; it serves as the DmccAxCpt-specific type.
 */
using DG.Tweening;
using UnityEngine;
using TaskPattern;
using NewMuri.Core;
using NewDmccAxCpt;
namespace DmccAxCpt
{
    public class DmccAxCptTaskTrialConfig: CoreTaskTrialConfig
    {
        
    }
}
