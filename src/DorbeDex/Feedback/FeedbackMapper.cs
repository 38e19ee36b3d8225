/*
 * Resolves a feedback model to the child activity that shows it, using the short name of the
 * model's runtime type. Names are registered with MapModelTypeNameToActivityId. ActivityForModel
 * turns a lookup into an ActivityGroup.ActivityWithId call and returns null for an unregistered
 * type.
 */
using System.Collections.Generic;
using ActivityUx;
using UnityEngine;

namespace DorbeDex.Feedback {

    /// <summary>
    /// SimpleMapper to map the typeName of feedback models (SessionFeedback/LevelFeedback) to activityIds (session/level)
    /// </summary>
    public class FeedbackMapper {
        private Dictionary<string, string> _propertiesFeedbackMap;
        private ActivityGroup _activityGroup;
        
        public FeedbackMapper(ActivityGroup activityGroup) {
            _activityGroup = activityGroup;
        }
        
        /// <summary>
        /// Initialize the dictionary from the model type (SessionFeedback/LevelFeedback) to an activity (session/level)
        /// </summary>
        public void MapModelTypeNameToActivityId(string modelTypeName, string activityId) {
            // The dictionary is created on first registration, so a lookup before any registration
            // reaches a null dictionary. Dictionary.Add throws on a name registered twice.
            _propertiesFeedbackMap ??= new Dictionary<string, string>();
            _propertiesFeedbackMap.Add(modelTypeName, activityId);
        }

        public Activity ActivityForModel(IActivityProperties activityProperties) {

            var activityId = ActivityIdFromActivityPropertiesType(activityProperties);
            if (activityId == null)
                return null;
             
            return _activityGroup.ActivityWithId(activityId);
        }

        private string ActivityIdFromActivityPropertiesType(IActivityProperties activityProperties) {
            // Only the type name is used, so types with the same name in different namespaces
            // share one entry.
            string name = activityProperties.GetType().Name;
            if (_propertiesFeedbackMap.ContainsKey(name))
                return _propertiesFeedbackMap[name];
            
            Debug.LogError($"[FeedbackMapper] ActivityIdFromActivityPropertiesType - ERROR: unsupported model type: {name}\n");
            return null;
        }
    }
}
