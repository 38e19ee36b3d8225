using UnityEngine;

namespace DorbeDex.Popz.Span.New
{
    /// <summary>
    /// A span stimulus (a character prefab); answers are matched by its stimulus number.
    /// </summary>
    public class NewSpanObject : MonoBehaviour
    {
        [SerializeField] private int stimNumber;

        public int StimNumber => stimNumber;
    }
}
