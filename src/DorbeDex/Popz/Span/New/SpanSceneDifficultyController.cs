/*
 * Sets up a span level for one difficulty tier and then hands out stimulus spawn points from it.
 * EnableLevel points the camera at the tier's spline, gathers the direct children of the tier's
 * platform and projector parents, sorts them left to right, and activates this object's children
 * named for the tier. GetNextOKStimPosition then returns those points one at a time in that order,
 * and NextStimPositionAvailable tells callers when they have run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorbeDex.Popz.Scene;
using UnityEngine;

namespace DorbeDex.Popz.Span.New
{
    /// <summary>
    /// Specialization for Span difficulty controller
    /// </summary>
    public class SpanSceneDifficultyController : SceneDifficultyController
    {
        [Header("Difficulty Transform Parents")]
        [SerializeField] private Transform bronzePlatformsParent;
        [SerializeField] private Transform bronzeProjectorsParent;
        [SerializeField] private Transform silverPlatformsParent;
        [SerializeField] private Transform silverProjectorsParent;
        [SerializeField] private Transform goldPlatformsParent;
        [SerializeField] private Transform goldProjectorsParent;

        [Header("Splines")] 
        [SerializeField] private Spline2D bronzeSpline;
        [SerializeField] private Spline2D silverSpline;
        [SerializeField] private Spline2D goldSpline;
        
        // Populated as the level is set;
        private List<Transform> stimSpawnLocations = new List<Transform>();
        
        private DifficultyClass difficultyClass;
        
        /// <summary>
        /// Cursor into stimSpawnLocations; EnableLevel replaces the list but leaves this cursor as
        /// it is, so a second call continues from the old index.
        /// </summary>
        private int nextGoodPositionIndex = 0;
        
        public bool NextStimPositionAvailable => nextGoodPositionIndex < stimSpawnLocations.Count;

        public void EnableLevel(DifficultyClass difficultyClass)
        {
            int childCount = transform.childCount;
            this.difficultyClass = difficultyClass;
            string tierName;
            
            //e.g. bronzeStartingPlatforms
            List<Transform> relevantTransforms = new List<Transform>();

            // An unlisted tier leaves the camera spline unchanged and the transform list empty, so
            // no spawn points are offered afterwards.
            switch (difficultyClass)
            {
                // Platforms are added before projector stands; the later sort by x is stable, so
                // at equal x a platform comes first.
                case DifficultyClass.Bronze:
                    PopzCamera.instance.SetSpline2D(bronzeSpline);
                    tierName = DifficultyClass.Bronze.ToString().ToUpperInvariant();
                    // Iterating a Transform yields only its direct children, so objects nested
                    // deeper under a platform are not spawn points.
                    foreach (Transform platform in bronzePlatformsParent)
                    {
                        relevantTransforms.Add(platform);
                    }
                    foreach (Transform projectorStand in bronzeProjectorsParent)
                    {
                        relevantTransforms.Add(projectorStand);
                    }
                    break;
                case DifficultyClass.Silver:
                    PopzCamera.instance.SetSpline2D(silverSpline);
                    tierName = DifficultyClass.Silver.ToString().ToUpperInvariant();
                    foreach (Transform platform in silverPlatformsParent)
                    {
                        relevantTransforms.Add(platform);
                    }
                    foreach (Transform projectorStand in silverProjectorsParent)
                    {
                        relevantTransforms.Add(projectorStand);
                    }
                    break;
                case DifficultyClass.Gold:
                    PopzCamera.instance.SetSpline2D(goldSpline);
                    tierName = DifficultyClass.Gold.ToString().ToUpperInvariant();
                    foreach (Transform platform in goldPlatformsParent)
                    {
                        relevantTransforms.Add(platform);
                    }
                    foreach (Transform projectorStand in goldProjectorsParent)
                    {
                        relevantTransforms.Add(projectorStand);
                    }
                    break;
                default:
                    tierName = "INVALID_DIFFICULTY_NAME".ToUpperInvariant();
                    break;
            }
            
            // Go through list in order and populate stimSpawnLocations;
            stimSpawnLocations = relevantTransforms.OrderBy(x => x.position.x).ToList();
            
            // Activate every child in parent whose name contains the difficulty name
            for (int i = 0; i < childCount; i++)
            {
                // Matching uses the upper-case tier name, for example BRONZE, so a child named
                // BronzePlatforms is switched on.
                Transform possiblyMatch = transform.GetChild(i);
                // Case-insensitive substring match on the tier name. Objects that do not
                // match are not deactivated here.
                if (possiblyMatch.name.ToUpperInvariant().Contains(tierName))
                {
                    possiblyMatch.gameObject.SetActive(true);
                }
            }
        }
        
        public Vector3 GetNextOKStimPosition(bool isForProjectorPosition, float halfWidthOfStopZone)
        {
            // Past the end this logs and returns Vector3.zero instead of throwing, so callers
            // should check NextStimPositionAvailable to tell a real point at the origin from
            // exhaustion.
            if (nextGoodPositionIndex >= stimSpawnLocations.Count)
            {
                Debug.Log("You're out of spawn locations!");
                
                return Vector3.zero;
            }

            // Hands out points in ascending world x: transforms at x 4, -2 and 7 come back as -2,
            // then 4, then 7, and after that Vector3.zero.
            return stimSpawnLocations[nextGoodPositionIndex++].transform.position;
        }
    }
}
