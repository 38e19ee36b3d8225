using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatCorsi
{
    /// <summary>
    /// The Corsi board: the blocks to tap, a light per block shown while it is lit, and the correct
    /// and incorrect signs of practice feedback.
    /// </summary>
    public class EFMatCorsiTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public List<Button> blocks;
        public List<GameObject> lights;
        public GameObject correct;
        public GameObject incorrect;
    }
}
