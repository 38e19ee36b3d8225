using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using LightJson;
using Stimuli;
using TaskPattern;
using UnityEngine;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// The trail: the grid set's nodes (the stage's "GridSet" in the context), placed at their grid
    /// cell times the cell angle and scale, mirrored as the stage asks, are tapped in their order
    /// (Trails A: numbers; Trails B: numbers and letters alternating). Each tap is a trial: the node
    /// due is right and moves the trail on, any other is an error. The trail is shown after the
    /// durable fixation (the gaze held on the fixation point), the attention cue and the blank;
    /// each tap is followed by the feedback time. Times are seconds since the previous tap and
    /// since the trail was shown. The task ends at the last node.
    /// </summary>
    public class XRPsysTrailMakingTask : GeneralTask
    {
        private List<(string label, int x, int y)> nodes;
        private string gridSet;
        private float xScale;
        private float yScale;
        private int next;
        private int errors;
        private double trailTime;
        private double shownTime;
        private double lastTapTime;
        private double startTime;

        private static T Setting<T>(string key) =>
            GlobalServiceProvider.GetResourceFromContext<T>(GlobalServiceProvider.GetContextId<XRPsysTrailMakingTaskStageInfo>(), key);

        private XRPsysTrailMakingTaskConfig TrailConfig => (XRPsysTrailMakingTaskConfig)Config;

        public override void Begin(Action<ITask> taskDone)
        {
            gridSet = Setting<string>("GridSet");
            nodes = TrailMakingGridSetCatalog.GetNodes(gridSet);
            float cellAngle = Setting<float>("CellAngleDeg") * Setting<float>("TaskGlobalScale");
            xScale = cellAngle * (Setting<bool>("MirrorHorizontal") ? -1 : 1);
            yScale = cellAngle * (Setting<bool>("MirrorVertical") ? -1 : 1);
            next = errors = 0;
            trailTime = 0;
            base.Begin(taskDone);
        }

        private float X(int node) => nodes[node].x * xScale;

        private float Y(int node) => nodes[node].y * yScale;

        protected override void SetupLoggers()
        {
            startTime = Epoch.Time;
            (TrialLogger as GeneralTaskJsonTrialLogger)?.Begin(new JsonObject
            {
                { "GridSet", gridSet },
                { "Nodes", new JsonArray(nodes.Select((n, i) => (JsonValue)new JsonObject { { "Label", n.label }, { "X", X(i) }, { "Y", Y(i) } }).ToArray()) },
                { "NodeDiameter", TrailConfig.VisualAngleDiameter * TrailConfig.ScaleFactor },
                { "FontColor", TrailConfig.FontColor.ToString() },
                { "NodeFillColor", TrailConfig.NodeFillColor.ToString() },
                { "NodeOutlineColor", TrailConfig.NodeOutlineColor.ToString() },
                { "CheckpointColor", TrailConfig.CheckpointColor.ToString() },
                { "CanvasBackgroundColor", TrailConfig.CanvasBackgroundColor.ToString() }
            }, null);
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            return next < nodes.Count ? currentTrial : null;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            if (TrialResult != null)
            {
                CoroutineUtility.RunFunctionAfterTime(Setting<int>("FeedbackDuration") / 1000f, () => PretrialDone(trial));
                return;
            }
            int waitMS = Setting<int>("DurableFixationDuration") + Setting<int>("AttentionCueDuration") + Setting<int>("PostFixationBlankDuration");
            CoroutineUtility.RunFunctionAfterTime(waitMS / 1000f, () =>
            {
                ((XRPsysTrailMakingResponseView)trial.ResponseView()).ShowNodes(nodes.Select(n => n.label));
                shownTime = lastTapTime = Time.timeAsDouble;
                PretrialDone(trial);
            });
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            int tapped = ResponseOutput(trialOutput)?.SelectedInt ?? -1;
            double now = Time.timeAsDouble;
            double tapTime = now - lastTapTime;
            lastTapTime = now;
            trailTime = now - shownTime;
            var result = new XRPsysTrailMakingTrialResult
            {
                gridSet = gridSet,
                target = nodes[next].label,
                targetX = X(next),
                targetY = Y(next),
                tapped = nodes[tapped].label,
                tappedX = X(tapped),
                tappedY = Y(tapped),
                isCorrect = tapped == next,
                tapTime = tapTime,
                trailTime = trailTime
            };
            if (result.isCorrect)
            {
                next++;
            }
            else
            {
                errors++;
            }
            result.errors = errors;
            return result;
        }

        protected override void FinalizeLoggers()
        {
            var summary = new JsonObject
            {
                { "GridSet", gridSet },
                { "Nodes", nodes.Count },
                { "NodesReached", next },
                { "Errors", errors },
                { "TrailTime", trailTime },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            };
            (TrialLogger as GeneralTaskJsonTrialLogger)?.End(summary);
            LogManager.GetBatteryLog().LogJsonObject("XRPsysTrailMaking", startTime, summary);
        }
    }
}
