/*
 * Holds the data objects for one GoNoGo trial: the collectible stimulus, the navigation stimuli,
 * and the item that bundles them with timing. Each object can write itself to JSON for output.
 * Some JSON keys differ from the field names (VisibleWindow and ResponseWindow), and StartLane and
 * EndLane are left out of the navigation JSON.
 */
using System.Linq;
using System.Collections.Generic;
using LightJson;
using PolyRules;
namespace GoNoGo
{
    public class GoNoGoCollectibleStimulus
    {
        public PolyRules.ShapeBuildInstructions ShapeBuildInstructions;
        /// <summary>
        /// An absolute time on the dataset timeline, equal to the trial's start time plus the
        /// configured offset.
        /// </summary>
        public float AppearTime;
        public float VisibleDuration;
        public float ResponseDuration;
        public bool IsCorrect;

        public JsonValue ToJson()
        {
            var json = new JsonObject();
            json.Add("ShapeBuildInstructions", ShapeBuildInstructions.ToJson());
            json.Add("AppearTime", AppearTime);
            json.Add("VisibleWindow", VisibleDuration);
            json.Add("ResponseWindow", ResponseDuration);
            json.Add("IsCorrect", IsCorrect);

            return json;
        }
    }

    public class GoNoGoNavigationStimulus
    {
        /// <summary>
        /// Position in the dataset's shared navigation list; the evaluator looks up stimuli by this
        /// index.
        /// </summary>
        public int Index;
        public List<GoNoGoDirection> Directions;
        public float AppearTime;
        public float ResponseDuration;
        public DiscriminabilityDifficultyLevel Discriminability;
        public int NumLanes;
        /// <summary>
        /// StartLane and EndLane are lane numbers in the range given by CalcLaneBounds for
        /// NumLanes.
        /// </summary>
        public int StartLane;
        public int EndLane;

        /// <summary>
        /// Centres lanes on 0 and gives even counts their extra lane on the right, because integer
        /// division truncates toward zero. For example, 4 lanes give (-1, 2), 3 lanes give (-1, 1)
        /// and 1 lane gives (0, 0).
        /// </summary>
        public static (int, int) CalcLaneBounds( int numLanes )
        {
            int l = -(numLanes - 1) / 2;
            int r = numLanes / 2;
            return (l, r);
        }

        public JsonValue ToJson()
        {
            var json = new JsonObject();
            json.Add("Index", Index);
            json.Add("Directions", new JsonArray(Directions.Select(x => new JsonValue(x.ToString()))));
            json.Add("AppearTime", AppearTime);
            json.Add("ResponseDuration", ResponseDuration );
            json.Add("DiscriminabilityDifficultyLevel", Discriminability.Level );
            json.Add("NumLanes", NumLanes);
            return json;
        }
    }

    public class GoNoGoTaskDatasetItem
    {
        public PolyRules.PolyRulesPropertySet CorrectProperties;
        public GoNoGoCollectibleStimulus CollectibleStimulus;
        /// <summary>
        /// Holds the dataset-wide shared list, not just the stimuli that fall within this trial.
        /// </summary>
        public List<GoNoGoNavigationStimulus> SharedNavStimuli;
        public float StartTime;
        public float Duration;

        /// <summary>
        /// With includeSharedNavStimuli set, every navigation stimulus the dataset has generated so
        /// far is written out, not only this trial's.
        /// </summary>
        public JsonValue ToJson( bool includeSharedNavStimuli = false )
        {
            var json = new JsonObject()
                .Add("CorrectProperties", CorrectProperties.ToJson())
                .Add("CollectibleStimuli", CollectibleStimulus.ToJson())
                .Add("StartTime", StartTime)
                .Add("Duration", Duration);

            if( includeSharedNavStimuli )
            {
                json.Add("NavStimuli", 
                    new JsonArray(SharedNavStimuli.Select(x => x.ToJson())));
            }

            return json;
        }
    }
}
