/*
 * Empty implementation of ICoreTroActivityViewConfig for views that need a config object without
 * settings.
 */
using CoreTP;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

namespace CoreTP
{
    public class CoreTroActivityViewConfig : ICoreTroActivityViewConfig
    {
        public CoreTroActivityViewConfig()
        {

        }
    }
}
