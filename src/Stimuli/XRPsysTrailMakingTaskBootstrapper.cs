/*
 * Builds and starts a trail making task from its stage settings. BeginTask first applies an
 * optional downloaded JSON override by writing matching values onto the stage info's own
 * properties, then runs the base pipeline on that same object. SetContextResources publishes the
 * eye-tracking objects and the timing and grid settings into the stage's context under string
 * keys. CreateController builds a controller whose config comes from the stage info, with parsed
 * colors and a looked-up font. Override keys are resolved by reflection against a lookup built
 * from property names and display attributes.
 */
using System;
using System.Collections.Generic;
using Downloadable;
using LightJson;
using TaskPattern;
using UnityEngine;
using XRPsysTrailMaking;

namespace Stimuli
{
    /// <summary>
    /// The one class that knows how to build and use a Trail Making Task.
    /// </summary>
    public class XRPsysTrailMakingTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Holds the config from the most recent CreateTaskConfig call; each call replaces it.
        /// </summary>
        private XRPsysTrailMaking.XRPsysTrailMakingTaskConfig taskConfig;

        /// <summary>
        /// Views the base class's dci as this task's stage info; the cast throws if dci holds any
        /// other type.
        /// </summary>
        protected XRPsysTrailMakingTaskStageInfo _trailMakingStageInfo => (XRPsysTrailMakingTaskStageInfo)this.dci;

        /// Apply any JSON override before the base pipeline runs so that the
        /// overridden settings are in effect for the whole task.
        public override void BeginTask(GeneralBatteryStageInfo stageInfo, BGC.Scripting.GlobalRuntimeContext scriptContext, TaskModePanel modePanel, GeneralTaskControllerViewElements controllerViewElements)
        {
            ApplyTaskSettingsOverride(stageInfo as XRPsysTrailMakingTaskStageInfo);
            base.BeginTask(stageInfo, scriptContext, modePanel, controllerViewElements);
        }

        // Make any extra resources that should be common to just the batteries stage types
        // These will be grabbed by the tasks as part of their SetConfigGroup method
        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            // get the ID for this stage instance
            Guid contextId = GlobalServiceProvider.GetContextId<XRPsysTrailMakingTaskStageInfo>();

            // get the EyeTracker wrapper object and add it to task context's resources
            EyeTrackerWrapper eyeTrackerProxy = (this.dch as XRPsysTrailMaking.XRPsysTrailMakingTaskControllerViewElements).eyeTrackerProxy;
            GlobalServiceProvider.AddResourceToContext<EyeTrackerWrapper>(contextId, "eyeTrackerProxy", eyeTrackerProxy);

            // eye tracker fixation tracker wrapper object and add it to task context's resources
            EyeFixationTracker eyeFixationTracker = (this.dch as XRPsysTrailMaking.XRPsysTrailMakingTaskControllerViewElements).eyeFixationTracker;
            GlobalServiceProvider.AddResourceToContext<EyeFixationTracker>(contextId, "eyeFixationTracker", eyeFixationTracker);


            // These values go out under key strings that differ from the property names.
            // ITIDurationMS is published as "iTIDuration" and PostFixationBlankMS as
            // "PostFixationBlankDuration". A reader must use exactly these strings, case included.
            GlobalServiceProvider.AddResourceToContext<int>(contextId, "iTIDuration", _trailMakingStageInfo.ITIDurationMS);
            GlobalServiceProvider.AddResourceToContext<int>(contextId, "StimulusDuration", _trailMakingStageInfo.StimulusDurationMS);
            GlobalServiceProvider.AddResourceToContext<int>(contextId, "DurableFixationDuration", _trailMakingStageInfo.DurableFixationTimeMS);
            GlobalServiceProvider.AddResourceToContext<int>(contextId, "AttentionCueDuration", _trailMakingStageInfo.AttentionCueDurationMS);
            GlobalServiceProvider.AddResourceToContext<int>(contextId, "PostFixationBlankDuration", _trailMakingStageInfo.PostFixationBlankMS);
            GlobalServiceProvider.AddResourceToContext<int>(contextId, "FeedbackDuration", _trailMakingStageInfo.FeedbackDuration);
            // ScaleFactor is narrowed to float both here and in CreateTaskConfig, so the context
            // and the config carry the same float.
            GlobalServiceProvider.AddResourceToContext<float>(contextId, "TaskGlobalScale", (float)_trailMakingStageInfo.ScaleFactor);

            // These are the grid settings: the grid set label, the cell angle narrowed to float,
            // and the two mirror flags.
            GlobalServiceProvider.AddResourceToContext<string>(contextId, "GridSet", _trailMakingStageInfo.GridSet);
            GlobalServiceProvider.AddResourceToContext<float>(contextId, "CellAngleDeg", (float)_trailMakingStageInfo.CellAngleDeg);
            GlobalServiceProvider.AddResourceToContext<bool>(contextId, "MirrorHorizontal", _trailMakingStageInfo.MirrorHorizontal);
            GlobalServiceProvider.AddResourceToContext<bool>(contextId, "MirrorVertical", _trailMakingStageInfo.MirrorVertical);
        }
        
        private XRPsysTrailMaking.XRPsysTrailMakingTaskConfig CreateTaskConfig()
        {
            // Each color string is parsed as an HTML color such as "#FFFFFF" or "#00FF00FF". When
            // parsing fails the field falls back instead of throwing: white for background, font
            // and outline, clear for node fill, green for checkpoints. An empty background string
            // therefore gives white, while "#00000000" gives fully transparent black.
            this.taskConfig = new XRPsysTrailMaking.XRPsysTrailMakingTaskConfig
            {
                Font = Stimuli.XRPsysTrailMakingTaskStageInfo.TaskFontLibrary.Lookup(_trailMakingStageInfo.Font),
                VisualAngleDiameter = (float)_trailMakingStageInfo.VisualAngleDiameter,
                ScaleFactor = (float)_trailMakingStageInfo.ScaleFactor,
                CanvasBackgroundColor = UnityEngine.ColorUtility.TryParseHtmlString(_trailMakingStageInfo.CanvasBackgroundColor, out Color background) ? background : Color.white,
                FontColor = UnityEngine.ColorUtility.TryParseHtmlString(_trailMakingStageInfo.FontColor, out Color foreground) ? foreground : Color.white,
                NodeFillColor = UnityEngine.ColorUtility.TryParseHtmlString(_trailMakingStageInfo.NodeFillColor, out Color nodefill) ? nodefill : Color.clear,
                NodeOutlineColor = UnityEngine.ColorUtility.TryParseHtmlString(_trailMakingStageInfo.NodeOutlineColor, out Color nodeOutline) ? nodeOutline : Color.white,
                
                CheckpointColor = UnityEngine.ColorUtility.TryParseHtmlString(_trailMakingStageInfo.CheckpointColor, out Color checkpoint) ? checkpoint : Color.green,
                
                ScotomaProperties = _trailMakingStageInfo.ScotomaProperties,
                InputOptions = _trailMakingStageInfo.InputOptions,
            };

            return this.taskConfig;
        }

        protected override TaskPattern.ITaskController CreateController()
        {
            // Builds a new controller on each call, configured with the view elements in dch and a
            // freshly created task config.
            return new XRPsysTrailMaking.XRPsysTrailMakingTaskController().Configure(
                new XRPsysTrailMaking.XRPsysTrailMakingTaskControllerConfig
                {
                    viewElements = this.dch,
                    taskConfig = this.CreateTaskConfig()
                }
            );
        }

        protected override void OnTaskFinished()
        {
        }

        /// <summary>
        /// Overrides task config
        /// </summary>
        protected void ApplyTaskSettingsOverride(XRPsysTrailMakingTaskStageInfo stageInfo)
        {
            DownloadableJsonFile overrideFile = stageInfo.TaskSettingsOverride;

            // With no override file, or a blank or whitespace URL, the stage runs on its form
            // values unchanged.
            if (overrideFile == null || string.IsNullOrWhiteSpace(overrideFile.URL))
            {
                return;
            }

            JsonValue override_json;
            System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> propertyLookup;
            // Any exception while reading ProcessedData is logged as a warning. The whole override
            // is then skipped, leaving every property as it was.
            try
            {
                override_json = overrideFile.ProcessedData;
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning($"TaskSettingsOverride: failed to load override JSON: {e.Message}");
                return;
            }

            // Only an object at the root is accepted, because its keys name the properties. An
            // array or a bare value is logged and ignored.
            if (!override_json.IsJsonObject)
            {
                UnityEngine.Debug.LogWarning($"TaskSettingsOverride: expected a JSON object at root, got {override_json.Type}. Skipping.");
                return;
            }

            // The lookup is rebuilt by reflection on every call, from the runtime type of the
            // stage info.
            propertyLookup = BuildOverrideLookup(stageInfo.GetType());

            // Entries are applied one by one, so a bad entry costs only itself. For example, with
            // {"ITIDurationMS": 1000, "Bogus": 1}, ITIDurationMS becomes 1000 and Bogus is logged
            // and skipped.
            foreach (KeyValuePair<string, JsonValue> entry in override_json.AsJsonObject)
            {
                if (!propertyLookup.TryGetValue(entry.Key, out System.Reflection.PropertyInfo prop))
                {
                    UnityEngine.Debug.LogWarning($"TaskSettingsOverride: no stage info property matches key '{entry.Key}'. Skipping.");
                    continue;
                }

                // Conversion and assignment share one try. An unsupported property type or an
                // unknown enum name is logged, and that property keeps its previous value.
                try
                {
                    object converted = ConvertJsonValue(entry.Value, prop.PropertyType);
                    prop.SetValue(stageInfo, converted);
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.LogWarning($"TaskSettingsOverride: failed to set '{entry.Key}' on {prop.Name}: {e.Message}");
                }
            }
        }

        /// <summary>
        /// Builds a lookup that accepts both the property's C# name and any
        /// [DisplayInputField] attribute value. This lets JSON keys read either
        /// like the C# source ("ITIDurationMS") or like the editor form
        /// ("InterTrialIntervalDuration").
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> BuildOverrideLookup(System.Type stageInfoType)
        {
            // Both dictionaries compare keys ordinally, so "itidurationms" does not match
            // ITIDurationMS.
            System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> lookup =
                new System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo>(System.StringComparer.Ordinal);

            // Ties each DisplayInputField name to its property, so the type-level display
            // attributes, which know only field names, can be mapped below.
            System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> attributeNameLookup =
                new System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo>(System.StringComparer.Ordinal);

            // Properties without a DisplayInputField attribute are never registered. So
            // ScotomaProperties, InputOptions and TaskSettingsOverride cannot be set by an
            // override.
            foreach (System.Reflection.PropertyInfo prop in stageInfoType.GetProperties())
            {
                BGC.Parameters.DisplayInputFieldAttribute attr =
                    System.Reflection.CustomAttributeExtensions.GetCustomAttribute<BGC.Parameters.DisplayInputFieldAttribute>(prop);
                if (attr == null)
                {
                    continue;
                }

                attributeNameLookup[attr.fieldName] = prop;

                // C# name first, attribute name fills any remaining holes.
                TryRegister(lookup, prop.Name, prop);
                TryRegister(lookup, attr.fieldName, prop);
            }

            // FieldDisplay-style attributes (title/range) on the type also provide a key.
            foreach (BGC.Parameters.FieldDisplayAttribute fieldDisplayAttr in
                     System.Reflection.CustomAttributeExtensions.GetCustomAttributes<BGC.Parameters.FieldDisplayAttribute>(stageInfoType, true))
            {
                if (attributeNameLookup.TryGetValue(fieldDisplayAttr.fieldName, out System.Reflection.PropertyInfo prop))
                {
                    TryRegister(lookup, fieldDisplayAttr.displayTitle, prop);
                }
            }

            return lookup;
        }

        private static void TryRegister(System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> lookup, string key, System.Reflection.PropertyInfo prop)
        {
            // Null or empty titles and names never become keys.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            // A key may be registered again for the property that already owns it, as with
            // DurableFixationTimeMS, whose name and field key coincide. Only a different property
            // claiming the key is warned about and refused.
            if (lookup.TryGetValue(key, out System.Reflection.PropertyInfo existing) && existing != prop)
            {
                UnityEngine.Debug.LogWarning($"TaskSettingsOverride: key '{key}' is ambiguous between {existing.Name} and {prop.Name}. Keeping {existing.Name}.");
                return;
            }

            lookup[key] = prop;
        }

        /// <summary>
        /// Matches the exact target type only; any type not listed reaches the exception at the
        /// end.
        /// </summary>
        private static object ConvertJsonValue(JsonValue value, System.Type targetType)
        {
            if (targetType == typeof(int))
            {
                return value.AsInteger;
            }
            if (targetType == typeof(double))
            {
                return value.AsNumber;
            }
            if (targetType == typeof(float))
            {
                // Floats are read as double and narrowed, so precision beyond float is lost.
                return (float)value.AsNumber;
            }
            if (targetType == typeof(bool))
            {
                return value.AsBoolean;
            }
            if (targetType == typeof(string))
            {
                return value.AsString;
            }
            // An enum must come as a JSON string naming a member, matched without regard to case.
            if (targetType.IsEnum)
            {
                return System.Enum.Parse(targetType, value.AsString, ignoreCase: true);
            }

            // ApplyTaskSettingsOverride catches this, logs the key, and moves on to the next
            // entry.
            throw new System.NotSupportedException($"Unsupported override type: {targetType.Name}");
        }
    }
}
