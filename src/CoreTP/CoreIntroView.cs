/*
 * Empty class with only a parameterless constructor and no behaviour.
 */
using CoreTP;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

namespace CoreTP
{
    public class CoreIntroView 
    {
        public CoreIntroView()
        {
            
        }

        
    }
}
