/*
 * Serializable tutorial elements identical to the base tutorial's.
 */
using System;
using UnityEngine;

using EFMat;


namespace EFMatFluency
{
    [Serializable]
    public class EFMatFluencyTutorialViewElements : EFMatTutorialViewElements
    {
    }
}
