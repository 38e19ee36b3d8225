using System;
using UnityEngine;

namespace DorbeDex.Popz
{
    /// <summary>
    /// The Popz game camera; its movement is not in this fragment.
    /// </summary>
    public class PopzCamera : MonoBehaviour
    {
        public static PopzCamera instance;

        public void SetSpline2D(Spline2D spline) => throw new NotSupportedException("PopzCamera is not in this fragment");
    }
}
