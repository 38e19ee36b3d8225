/*
 * Holds the environment prefab, the player model name and two sets of obstacle prefabs, normal and
 * low-discriminability, as a Unity asset created from the editor menu. Each getter picks a set by
 * its flag and returns a random prefab from the requested category. For low discriminability, a
 * category whose array is null or empty falls back to the same category in the normal set, so a
 * low-discriminability set only needs the categories that differ.
 */
using System;
using UnityEngine;

namespace GoNoGoGamified
{
    [CreateAssetMenu(fileName = "GoNoGoEnvironmentAsset", menuName = "Game Assets/GoNoGo/Environment Asset", order = 1)]
    public class GoNoGoEnvironmentAsset : ScriptableObject
    {
        /// <summary>
        /// One prefab array per obstacle category: four by lane width, plus jump, duck and
        /// out-of-bounds; the getters index these arrays directly.
        /// </summary>
        [Serializable]
        public struct ObstaclePrefabSet
        {
            public Obstacle[] obstaclePrefabs1Lane;
            public Obstacle[] obstaclePrefabs2Lane;
            public Obstacle[] obstaclePrefabs3Lane;
            public Obstacle[] obstaclePrefabs4Lane;
            public Obstacle[] jumpObstaclePrefabs;
            public Obstacle[] duckObstaclePrefabs;
            public Obstacle[] outOfBoundsObstaclePrefab;
        }

        [SerializeField] public PolyRulesGoNoGo.Shared.GameEnvironment environmentPrefab;
        [SerializeField] public string playerModelName;
        [SerializeField] public ObstaclePrefabSet normalObstacles;
        [SerializeField] public ObstaclePrefabSet lowDiscriminabilityObstacles;

        /// <summary>
        /// Width picks the array: widths 1 to 4 map to their own lane arrays, and any other width
        /// uses the 1-lane arrays.
        /// </summary>
        public Obstacle GetObstaclePrefab(int width, bool lowDiscriminability)
        {
            var prefabs = lowDiscriminability ? lowDiscriminabilityObstacles : normalObstacles;
            // Each case pairs the chosen set's array with the normal set's array of the same
            // width, so the fallback below keeps the width. Example: width 3 with
            // lowDiscriminability and an empty low 3-lane array falls back to the normal 3-lane
            // array.
            var (levelPrefabs, normalLevelPrefabs) = width switch
            {
                1 => (prefabs.obstaclePrefabs1Lane, normalObstacles.obstaclePrefabs1Lane),
                2 => (prefabs.obstaclePrefabs2Lane, normalObstacles.obstaclePrefabs2Lane),
                3 => (prefabs.obstaclePrefabs3Lane, normalObstacles.obstaclePrefabs3Lane),
                4 => (prefabs.obstaclePrefabs4Lane, normalObstacles.obstaclePrefabs4Lane),
                _ => (prefabs.obstaclePrefabs1Lane, normalObstacles.obstaclePrefabs1Lane),
            };
            if (lowDiscriminability)
            {
                if (levelPrefabs == null || levelPrefabs.Length == 0)
                {
                    levelPrefabs = normalLevelPrefabs;
                }
            }
            // The integer overload of Random.Range excludes its upper bound, so with Length 4 the
            // index is one of 0 to 3, each equally likely.
            return levelPrefabs[UnityEngine.Random.Range(0, levelPrefabs.Length)];
        }
        /// <summary>
        /// Same selection and fallback rule as GetObstaclePrefab, for the jump category with no
        /// width involved.
        /// </summary>
        public Obstacle GetJumpObstaclePrefab(bool lowDiscriminability)
        {
            var prefabs = lowDiscriminability ? lowDiscriminabilityObstacles : normalObstacles;
            var jumpPrefabs = prefabs.jumpObstaclePrefabs;
            if (lowDiscriminability)
            {
                if (jumpPrefabs == null || jumpPrefabs.Length == 0)
                {
                    jumpPrefabs = normalObstacles.jumpObstaclePrefabs;
                }
            }
            return jumpPrefabs[UnityEngine.Random.Range(0, jumpPrefabs.Length)];
        }
        /// <summary>
        /// Same rule for the duck category.
        /// </summary>
        public Obstacle GetDuckObstaclePrefab(bool lowDiscriminability)
        {
            var prefabs = lowDiscriminability ? lowDiscriminabilityObstacles : normalObstacles;
            var duckPrefabs = prefabs.duckObstaclePrefabs;
            if (lowDiscriminability)
            {
                if (duckPrefabs == null || duckPrefabs.Length == 0)
                {
                    duckPrefabs = normalObstacles.duckObstaclePrefabs;
                }
            }
            return duckPrefabs[UnityEngine.Random.Range(0, duckPrefabs.Length)];
        }

        /// <summary>
        /// Same rule for the out-of-bounds category.
        /// </summary>
        public Obstacle GetOutOfBoundsObstaclePrefab(bool lowDiscriminability)
        {
            var prefabs = lowDiscriminability ? lowDiscriminabilityObstacles : normalObstacles;
            var outOfBoundsPrefabs = prefabs.outOfBoundsObstaclePrefab;
            if (lowDiscriminability)
            {
                if (outOfBoundsPrefabs == null || outOfBoundsPrefabs.Length == 0)
                {
                    outOfBoundsPrefabs = normalObstacles.outOfBoundsObstaclePrefab;
                }
            }
            return outOfBoundsPrefabs[UnityEngine.Random.Range(0, outOfBoundsPrefabs.Length)];
        }
    }
}
