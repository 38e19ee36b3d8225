using UnityEngine;

namespace GoNoGoGamified
{
    /// <summary>
    /// An obstacle of a navigation wave, placed across the lanes the player must leave (its art
    /// comes from the environment asset).
    /// </summary>
    public class Obstacle : MonoBehaviour
    {
    }
}
