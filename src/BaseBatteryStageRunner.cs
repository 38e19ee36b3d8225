/*
 * Runs a battery of stages one at a time. RunNextStage first lets any active nested runner
 * (`subBatteryRunner`) take its turn. It then saves progress, gets the next stage from the
 * subclass's AdvanceToNextStage, skips stages whose run condition fails, and hands the rest to
 * RunCurrentBatteryStage. That dispatcher picks a branch by the stage's runtime type: it handles
 * the stage inline and recurses, starts a nested sub, conditional, hub, progression or parallel
 * runner, or opens a window through `menuManager` and returns true so the battery waits. The
 * levels share configuration lookups (innermost first), service-provider subcontexts, frame-rate
 * requests and the static begin/end stage events.
 */
using ACT.Question;
using ACT.WordList;
using ACT.TrailMaking;
using BGC.Parameters;
using BGC.Scripting;
using BGC.Scripting.Members;
using BGC.UI.Panels;
using BGC.Users;
using Integrations.EyeTracker;
using Localization;
using Stimuli;
using Stimuli.PL;
using Stimuli.Pod;
using Stimuli.Transforms;
using SimpleStimulusResponse.PART;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
using UnityEngine;

public abstract class BaseBatteryStageRunner : IBatteryStageRunner
{
	/// <summary>
	/// Global script variables used by stage conditions, scripts, configuration initialisation and
	/// progress counters; every nested runner built here receives this same instance.
	/// </summary>
	protected readonly GlobalRuntimeContext scriptContext;

	/// <summary>
	/// Parent for every per-stage and nested-battery subcontext this runner creates;
	/// RemoveSubBatteryContext only logs a warning when it equals the default Guid.
	/// </summary>
	protected readonly Guid serviceProviderContextId;

	/// <summary>
	/// Passed unchanged to every nested runner; Abort sets it to null after popping the window
	/// state.
	/// </summary>
	protected MenuManager menuManager;

	/// <summary>
	/// While non-null, RunNextStage hands each call to this runner first, and configuration lookups
	/// ask it before this level's map.
	/// </summary>
	protected IBatteryStageRunner subBatteryRunner;

	/// <summary>
	/// Keyed by the configuration's concrete runtime type, so a later configuration of the same
	/// type replaces the earlier one.
	/// </summary>
	private readonly Dictionary<Type, IBatteryStageConfiguration> batteryStageConfigurationMap = new Dictionary<Type, IBatteryStageConfiguration>();

	/// <summary>
	/// Non-null only while a looping conditional sub-battery runs; RunNextSubBatteryStage
	/// re-evaluates the loop condition against this same context after each pass, so script state
	/// carries over between passes.
	/// </summary>
	private ScriptRuntimeContext loopingScriptContext;

	/// <summary>
	/// Stage most recently returned by AdvanceToNextStage at this level; RunNextSubBatteryStage
	/// reads it to decide whether a finished nested battery should loop.
	/// </summary>
	private BatteryStageInfo currentStage = null;

	public Guid ServiceProviderContextId => serviceProviderContextId;

	/// <summary>
	/// Becomes true once any stage here, or in a nested runner (OR-ed in after each nested step),
	/// has opened a window or error break; Abort hands its negation to PopWindowState and then
	/// resets it.
	/// </summary>
	public bool PushedWindowState { get; private set; }

	/// <summary>
	/// Static, so one subscriber sees stages from every runner instance, nested ones included.
	/// </summary>
	public static event Action<BatteryStageInfo> BatteryStageBegun;

	public static event Action<BatteryStageInfo> BatteryStageEnded;

	/// <summary>
	/// Stage that has had BatteryStageBegun raised but not yet BatteryStageEnded; the end event
	/// fires when the next stage at this level begins or in Cleanup.
	/// </summary>
	private BatteryStageInfo _lastStageEvent;

	/// <summary>
	/// Only stores its arguments; nested runners are built with the parent's script context and
	/// menu manager plus a fresh subcontext.
	/// </summary>
	public BaseBatteryStageRunner(GlobalRuntimeContext scriptContext, Guid serviceProviderContextId, MenuManager menuManager)
	{
		this.scriptContext = scriptContext;
		this.menuManager = menuManager;
		this.serviceProviderContextId = serviceProviderContextId;
	}

	/// <summary>
	/// Returns true while the battery is still running, including while a window or error break is
	/// waiting for the user. In this class, false comes only from the branch where
	/// AdvanceToNextStage yields null, after Cleanup.
	/// </summary>
	public virtual async Task<bool> RunNextStage()
	{
		// A nested runner that still has work consumes the whole call, so nothing at this level
		// advances until it reports it has finished.
		if (await RunNextSubBatteryStage())
		{
			return true;
		}
		// Saving happens before the sound check, so progress is stored even when the warning
		// interrupts.
		DoBetweenStageHousekeeping();
		// No stage is taken from AdvanceToNextStage on this path, so the next call carries on from
		// the same point once the warning is handled.
		if (SoundLevelDialog.ShouldShow)
		{
			menuManager.InitiateSoundLevelWarning();
			return true;
		}
		currentStage = await AdvanceToNextStage();
		// End of the battery: Cleanup releases frame-rate requests, drops any nested runner and
		// raises the last pending end event.
		if (currentStage == null)
		{
			Cleanup();
			return false;
		}
		// A skipped stage never reaches RunCurrentBatteryStage, so no events, subcontext or
		// frame-rate changes happen for it; each skip adds one level of async recursion.
		if (!currentStage.GetShouldRun(scriptContext))
		{
			return await RunNextStage();
		}
		return await RunCurrentBatteryStage(currentStage);
	}

	protected abstract Task<BatteryStageInfo> AdvanceToNextStage();

	/// <summary>
	/// The report is saved only when one exists, and player data is always saved after it.
	/// </summary>
	protected void DoBetweenStageHousekeeping()
	{
		UserAdapter.currentReport?.SaveIfNecessary();
		PlayerData.Save();
	}

	/// <summary>
	/// Passed as the before-load callback for scene-based stages. It maps both the task type and
	/// the scene name to the stage's subcontext; OnStageFinished clears exactly these two keys.
	/// </summary>
	protected virtual void OnStageAboutToLoad(BatteryStageInfo stageInfo, string sceneName, Guid contextId)
	{
		Debug.Log(string.Format("Stage about to load: {0}", stageInfo.GetType()));
		GlobalServiceProvider.MapTypeToContext(GetUniqueTypeForTask(stageInfo), contextId);
		GlobalServiceProvider.MapSceneToContext(sceneName, contextId);
	}

	/// <summary>
	/// For assessment stages, the key is the task configuration's type rather than the stage type,
	/// so two LocalAssessmentStageInfo stages with different configuration types get separate
	/// mappings. If the assessment or its configuration is null, the result is null, not the stage
	/// type.
	/// </summary>
	private Type GetUniqueTypeForTask(BatteryStageInfo stageInfo)
	{
		Type result = stageInfo.GetType();
		if (stageInfo is LocalAssessmentStageInfo localAssessmentStageInfo)
		{
			result = localAssessmentStageInfo.AssessmentInfo?.TaskConfiguration?.GetType();
		}
		else if (stageInfo is SharedAssessmentStageInfo sharedAssessmentStageInfo)
		{
			result = sharedAssessmentStageInfo.GetAssessment()?.TaskConfiguration?.GetType();
		}
		else if (stageInfo is LocalPLAssessmentStageInfo plStageInfo)
		{
			result = plStageInfo.PLAssessmentInfo?.PLTaskConfiguration?.GetType();
		}
		return result;
	}

	/// <summary>
	/// Aborts the stage's TaskPattern tasks still running, undoes the mappings made in
	/// OnStageAboutToLoad and removes the stage's subcontext. Then it
	/// either aborts the whole battery or advances it, depending on how the stage finished.
	/// </summary>
	protected virtual void OnStageFinished(BatteryStageInfo stageInfo, string sceneName, Guid contextId, FinishBatteryStageParams finishParams)
	{
		Debug.Log(string.Format("Stage finished: {0}", stageInfo.GetType()));
		TaskPattern.GeneralTask.AbortRunning();
		// The type is computed again here, so it must match what OnStageAboutToLoad mapped;
		// swapping an assessment's task configuration mid-stage would leave the original mapping
		// in place.
		GlobalServiceProvider.ClearContextMapping(GetUniqueTypeForTask(stageInfo));
		GlobalServiceProvider.ClearContextMapping(sceneName);
		GlobalServiceProvider.RemoveSubcontext(contextId, serviceProviderContextId);
		if (finishParams.IsAborting)
		{
			BatteryManager.AbortBattery(true);
		}
		else
		{
			BatteryManager.AdvanceBatteryStage();
		}
	}

	/// <summary>
	/// The nested runner is asked first, with fromParent set to true. If it refuses, this level
	/// returns Refused with nothing changed.
	/// </summary>
	public virtual async Task<AbortResult> Abort(bool fromParent = false, bool isUserQuit = false)
	{
		if (subBatteryRunner != null && (await subBatteryRunner.Abort(true, isUserQuit)) == AbortResult.Refused)
		{
			return AbortResult.Refused;
		}
		// A nested runner stops here with its state intact; the outermost runner's Cleanup then
		// cleans it up through subBatteryRunner.Cleanup and removes its subcontext.
		if (fromParent)
		{
			return AbortResult.Ended;
		}
		Cleanup();
		if (WindowManager.Instance != null)
		{
			WindowManager.Instance.DesiredFullscreen = false;
		}
		if (menuManager != null)
		{
			// Passes true when no stage of this battery pushed a window, then resets the flag for
			// any later pop.
			menuManager.PopWindowState(!PushedWindowState);
			PushedWindowState = false;
		}
		// With menuManager null, the guarded block above runs at most once per runner.
		menuManager = null;
		// Awaiting an already-completed task does not yield, so without a nested runner the whole
		// method completes synchronously.
		await Task.CompletedTask;
		return AbortResult.Ended;
	}

	/// <summary>
	/// Removes one nesting level per call, starting from the innermost. With A→B→C, A.PopSubBattery
	/// calls B, which calls C. C has no nested runner and returns false, so B cleans up C and
	/// clears it; B returns true and A keeps B.
	/// </summary>
	public virtual bool PopSubBattery()
	{
		if (subBatteryRunner != null)
		{
			if (!subBatteryRunner.PopSubBattery())
			{
				subBatteryRunner.Cleanup();
				subBatteryRunner = null;
				loopingScriptContext = null;
			}
			return true;
		}
		// False tells the caller that this runner has no nested level, so the caller drops this
		// runner instead.
		return false;
	}

	public bool HasConfiguration<T>() where T : class, IBatteryStageConfiguration
	{
		// `!x ?? true` is true when there is no nested runner (null) or the nested runner lacks T;
		// only then is this level's map checked. A nested runner that has T makes this return true
		// directly.
		if (!subBatteryRunner?.HasConfiguration<T>() ?? true)
		{
			return batteryStageConfigurationMap.ContainsKey(typeof(T));
		}
		return true;
	}

	/// <summary>
	/// The innermost configuration wins. The lookup uses typeof(T) against keys taken from
	/// GetType(), so it finds only configurations whose concrete type is exactly T.
	/// </summary>
	public T GetConfiguration<T>() where T : class, IBatteryStageConfiguration
	{
		T val = subBatteryRunner?.GetConfiguration<T>();
		if (val == null && batteryStageConfigurationMap.TryGetValue(typeof(T), out var value))
		{
			val = value as T;
		}
		return val;
	}

	/// <summary>
	/// Order matters: parameters are initialised against the script context first, then stored,
	/// then their outputs are written back into the script context. A stage with a null
	/// configuration is ignored.
	/// </summary>
	protected void ApplyConfiguration(ConfigurationStageInfo configurationStageInfo)
	{
		if (configurationStageInfo.BatteryStageConfiguration != null)
		{
			PropertyGroupExtensions.InitializeParameters(configurationStageInfo.BatteryStageConfiguration, scriptContext);
			ApplyConfiguration(configurationStageInfo.BatteryStageConfiguration);
			PropertyGroupExtensions.PopulateScriptContextOutputs(configurationStageInfo.BatteryStageConfiguration, scriptContext);
		}
	}

	protected void ApplyConfiguration(IBatteryStageConfiguration batteryStageConfiguration)
	{
		batteryStageConfigurationMap[batteryStageConfiguration.GetType()] = batteryStageConfiguration;
	}

	/// <summary>
	/// Clears only this level's map; nested runners keep their own configurations.
	/// </summary>
	protected void ClearConfiguration()
	{
		batteryStageConfigurationMap.Clear();
	}

	/// <summary>
	/// Tears down innermost first: the nested runner cleans itself up before its subcontext is
	/// removed. Frame-rate requests are then released and the pending end event is raised. A second
	/// call only repeats the frame-rate release.
	/// </summary>
	public virtual void Cleanup()
	{
		if (subBatteryRunner != null)
		{
			subBatteryRunner.Cleanup();
			RemoveSubBatteryContext(subBatteryRunner.ServiceProviderContextId);
			subBatteryRunner = null;
			loopingScriptContext = null;
		}
		ReleaseFrameRate();
		if (_lastStageEvent != null)
		{
			BaseBatteryStageRunner.BatteryStageEnded?.Invoke(_lastStageEvent);
			_lastStageEvent = null;
		}
	}

	/// <summary>
	/// A default Guid on either side gets a warning instead of a removal call.
	/// </summary>
	protected void RemoveSubBatteryContext(Guid subBatteryProviderContextId)
	{
		if (serviceProviderContextId == default(Guid))
		{
			Debug.LogWarning(string.Format("No parent context when trying to clean up subbattery context (id={0})", subBatteryProviderContextId));
		}
		else if (subBatteryProviderContextId == default(Guid))
		{
			Debug.LogWarning(string.Format("Trying to clean up null subbattery context (parent={0})", serviceProviderContextId));
		}
		else
		{
			GlobalServiceProvider.RemoveSubcontext(subBatteryProviderContextId, serviceProviderContextId);
		}
	}

	/// <summary>
	/// Returns true when the nested level (or a restarted loop) handled the call, and false when
	/// this level must advance itself.
	/// </summary>
	protected virtual async Task<bool> RunNextSubBatteryStage()
	{
		if (subBatteryRunner != null)
		{
			bool subBatteryContinues = await subBatteryRunner.RunNextStage();
			// OR-ed rather than assigned, so a window pushed deep in a nested battery stays
			// recorded after that runner finishes.
			PushedWindowState |= subBatteryRunner.PushedWindowState;
			if (subBatteryContinues)
			{
				return true;
			}
			// The finished runner is only dereferenced here. Unless a loop restarts below, control
			// falls through to return false and this level advances.
			subBatteryRunner = null;
			if (loopingScriptContext != null)
			{
				try
				{
					// The condition script runs again against the saved context. If it still
					// holds, a fresh StandardBatteryStageRunner over the same stages starts with a
					// new subcontext; otherwise the loop context is cleared and the loop ends.
					if (currentStage is ConditionalSubBatteryStageInfo conditionalSubBatteryStageInfo && conditionalSubBatteryStageInfo.ShouldRunBattery(loopingScriptContext))
					{
						BatteryInfo battery = conditionalSubBatteryStageInfo.GetBattery();
						subBatteryRunner = new StandardBatteryStageRunner(battery.Stages, scriptContext, CreateSubBatteryContext("SubBattery: " + battery.Name), menuManager);
					}
					else
					{
						loopingScriptContext = null;
					}
					// With a new runner, this call runs its first stage; without one, it advances
					// this battery. The try also covers this recursive call, so errors from stages
					// it runs are reported under the conditional stage's name.
					return await RunNextStage();
				}
				catch (ScriptRuntimeException ex)
				{
					// Falls back to "(Unknown)" if currentStage is not the conditional stage, so
					// the error message can still be built.
					string stageName = "(Unknown)";
					if (currentStage is ConditionalSubBatteryStageInfo conditionalSubBatteryStageInfo)
					{
						stageName = conditionalSubBatteryStageInfo.DisplayName;
					}
					menuManager.InitiateErrorBreak("Script Runtime Error: Battery stage \"" + stageName + "\" failed with error: " + ex.Message + ".", 30, false, true, scriptContext);
					return true;
				}
				catch (Exception ex2)
				{
					Debug.LogError(ex2);
					if (ex2.InnerException != null)
					{
						Debug.LogError(ex2.InnerException);
					}
					string stageName = "(Unknown)";
					if (currentStage is ConditionalSubBatteryStageInfo conditionalSubBatteryStageInfo2)
					{
						stageName = conditionalSubBatteryStageInfo2.DisplayName;
					}
					menuManager.InitiateErrorBreak("Script Runtime Error: Battery stage \"" + stageName + "\" failed with exception: " + ex2.Message + ".", 30, false, true, scriptContext);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Keeps two request layers. The battery layer comes from FrameRateConfigurationOptions, looked
	/// up innermost first; the stage layer comes from the stage itself. Example: a configured rate
	/// of 60 and a stage rate of 0 request 60 at the battery level and release the stage level.
	/// </summary>
	private void UpdateFrameRate(BatteryStageInfo currentStage)
	{
		// A missing configuration makes the lifted comparison null > 0 false, so the battery-level
		// request is released.
		if (GetConfiguration<FrameRateConfigurationOptions>()?.TargetFrameRate > 0)
		{
			FramerateManager.instance.RequestFrameRate(FramerateManager.RequestHierarchy.Battery, GetConfiguration<FrameRateConfigurationOptions>().TargetFrameRate);
		}
		else
		{
			FramerateManager.instance.ReleaseFrameRate(FramerateManager.RequestHierarchy.Battery);
		}
		if (currentStage?.GetTargetFrameRate() > 0)
		{
			FramerateManager.instance.RequestFrameRate(FramerateManager.RequestHierarchy.Stage, currentStage.GetTargetFrameRate());
		}
		else
		{
			FramerateManager.instance.ReleaseFrameRate(FramerateManager.RequestHierarchy.Stage);
		}
		// VSync is only ever requested at the stage level; the battery configuration has no say in
		// it.
		if (currentStage != null && currentStage.IsVSyncRequired())
		{
			FramerateManager.instance.RequestVSync(FramerateManager.RequestHierarchy.Stage);
		}
		else
		{
			FramerateManager.instance.ReleaseVSync(FramerateManager.RequestHierarchy.Stage);
		}
	}

	/// <summary>
	/// Releases all three requests UpdateFrameRate can make, so nothing set by this runner remains
	/// afterwards.
	/// </summary>
	private void ReleaseFrameRate()
	{
		FramerateManager.instance.ReleaseFrameRate(FramerateManager.RequestHierarchy.Battery);
		FramerateManager.instance.ReleaseFrameRate(FramerateManager.RequestHierarchy.Stage);
		FramerateManager.instance.ReleaseVSync(FramerateManager.RequestHierarchy.Stage);
	}

	/// <summary>
	/// Tests the stage's type with `is` in order, and the first match wins, so a stage type derived
	/// from an earlier-tested type takes the earlier branch. Each branch either continues inline
	/// through RunNextStage, installs a nested runner, or starts a window and returns true.
	/// </summary>
	protected virtual async Task<bool> RunCurrentBatteryStage(BatteryStageInfo currentStage)
	{
		// The previous stage's end event fires before this stage's begin event, so subscribers see
		// matched pairs in order.
		if (_lastStageEvent != null)
		{
			BaseBatteryStageRunner.BatteryStageEnded?.Invoke(_lastStageEvent);
		}
		BaseBatteryStageRunner.BatteryStageBegun?.Invoke(currentStage);
		_lastStageEvent = currentStage;
		// Created before dispatch so the callbacks below can capture contextId; its parent is this
		// runner's context.
		Guid contextId = GlobalServiceProvider.CreateSubcontext(serviceProviderContextId, currentStage.DisplayName);
		// Also applied to stages that only start nested runners, so their rates hold until a
		// nested stage updates them.
		UpdateFrameRate(currentStage);
		if (currentStage is SubBatteryStageInfo subBatteryStageInfo)
		{
			BatteryInfo subBattery = subBatteryStageInfo.GetBattery();
			if (subBattery == null)
			{
				// A missing battery produces an error break and true, leaving the battery paused
				// rather than skipping the stage.
				menuManager.InitiateErrorBreak("Missing SubBattery: " + subBatteryStageInfo.DisplayText, 6, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			subBatteryRunner = new StandardBatteryStageRunner(subBattery.Stages, scriptContext, CreateSubBatteryContext("SubBattery: " + subBattery.Name), menuManager);
			// A plain sub-battery never loops. RunNextStage then runs the nested runner's first
			// stage straight away through RunNextSubBatteryStage.
			loopingScriptContext = null;
			return await RunNextStage();
		}
		if (currentStage is ConditionalSubBatteryStageInfo condSubBatteryInfo)
		{
			try
			{
				// The prepared context is kept only when LoopBattery is set, so
				// RunNextSubBatteryStage can re-check the same condition after each pass.
				ScriptRuntimeContext scriptRuntimeContext = condSubBatteryInfo.PrepareScriptContext(scriptContext);
				if (condSubBatteryInfo.ShouldRunBattery(scriptRuntimeContext))
				{
					BatteryInfo battery = condSubBatteryInfo.GetBattery();
					if (battery == null)
					{
						menuManager.InitiateErrorBreak("Missing SubBattery: " + condSubBatteryInfo.DisplayText, 6, false, true, scriptContext);
						PushedWindowState = true;
						return true;
					}
					subBatteryRunner = new StandardBatteryStageRunner(battery.Stages, scriptContext, CreateSubBatteryContext("SubBattery: " + battery.Name), menuManager);
					loopingScriptContext = (condSubBatteryInfo.LoopBattery ? scriptRuntimeContext : null);
				}
				// When the condition is false, no runner is created and this call simply advances.
				// The try also wraps this recursion, so later stages' exceptions are reported
				// under this stage's name.
				return await RunNextStage();
			}
			catch (ScriptRuntimeException ex)
			{
				menuManager.InitiateErrorBreak("Script Runtime Error: Battery stage \"" + condSubBatteryInfo.DisplayName + "\" failed with error: " + ex.Message + ".", 30, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			catch (Exception ex2)
			{
				Debug.LogError(ex2);
				if (ex2.InnerException != null)
				{
					Debug.LogError(ex2.InnerException);
				}
				menuManager.InitiateErrorBreak("Script Runtime Error: Battery stage \"" + condSubBatteryInfo.DisplayName + "\" failed with exception: " + ex2.Message + ".", 30, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
		}
		if (currentStage is HubBatteryStageInfo hubBatteryStageInfo)
		{
			BatteryInfo battery = hubBatteryStageInfo.GetBattery();
			if (battery == null)
			{
				menuManager.InitiateErrorBreak("Missing HubBattery: " + hubBatteryStageInfo.DisplayText, 6, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			// Unlike the other nested batteries, every hub gets the same fixed subcontext name.
			subBatteryRunner = new HubBatteryStageRunner(hubBatteryStageInfo, battery.Stages, scriptContext, CreateSubBatteryContext("HubSubBattery"), menuManager);
			loopingScriptContext = null;
			return await RunNextStage();
		}
		if (currentStage is ProgressionSubBatteryStageInfo progressionSubBatteryStageInfo)
		{
			BatteryInfo progressionBattery = progressionSubBatteryStageInfo.GetBattery();
			if (progressionBattery == null)
			{
				menuManager.InitiateErrorBreak("Missing HubBattery: " + progressionSubBatteryStageInfo.DisplayText, 6, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			ProgressionSubBatteryStageRunner progressionSubBatteryRunner = new ProgressionSubBatteryStageRunner(progressionSubBatteryStageInfo, progressionBattery.Stages, scriptContext, CreateSubBatteryContext(progressionSubBatteryStageInfo.DisplayName), menuManager);
			// Initialisation finishes before the runner is assigned, so RunNextStage never reaches
			// a half-initialised progression runner.
			await progressionSubBatteryRunner.InitializeAsync();
			subBatteryRunner = progressionSubBatteryRunner;
			loopingScriptContext = null;
			return await RunNextStage();
		}
		if (currentStage is BeginParallelStageInfo beginParallelStageInfo)
		{
			// Takes stages straight from this battery until an end marker or the end of the
			// battery, without checking their run conditions. Example: Begin, A, B, End, C runs A
			// and B in parallel, and C comes after the parallel runner finishes. Begin immediately
			// followed by End produces an empty list.
			List<BatteryStageInfo> parallelStages = new List<BatteryStageInfo>();
			BatteryStageInfo batteryStageInfo;
			for (batteryStageInfo = await AdvanceToNextStage(); batteryStageInfo != null && !(batteryStageInfo is EndParallelStageInfo); batteryStageInfo = await AdvanceToNextStage())
			{
				parallelStages.Add(batteryStageInfo);
			}
			return await RunStagesInParallel(parallelStages, beginParallelStageInfo.BlockProperties);
		}
		// The loop above consumes matching end markers, so only an unmatched one reaches here, and
		// it is skipped.
		if (currentStage is EndParallelStageInfo)
		{
			return await RunNextStage();
		}
		if (currentStage is LocalAssessmentStageInfo localAssessmentStageInfo)
		{
			AssessmentInfo assessmentInfo = localAssessmentStageInfo.AssessmentInfo;
			if (assessmentInfo == null)
			{
				menuManager.InitiateErrorBreak("Missing Assessment: " + localAssessmentStageInfo.DisplayText, 6, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			// When the assessment lacks level regulation, a clone with regulation added is run
			// instead; the stage keeps its own reference.
			if (!assessmentInfo.HasLevelRegulation())
			{
				assessmentInfo = CloneAndAddLevelRegulation(assessmentInfo);
			}
			// The taskId goes on this runner's context, not on the stage subcontext used by break
			// and general stages.
			GlobalServiceProvider.AddResourceToContext(serviceProviderContextId, "taskId", localAssessmentStageInfo.TaskId);
			RunAssessment(assessmentInfo, localAssessmentStageInfo, contextId);
			return true;
		}
		if (currentStage is SharedAssessmentStageInfo sharedAssessmentStageInfo)
		{
			AssessmentInfo assessment = sharedAssessmentStageInfo.GetAssessment();
			if (assessment == null)
			{
				menuManager.InitiateErrorBreak("Missing Assessment: " + sharedAssessmentStageInfo.DisplayText, 6, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			if (!assessment.HasLevelRegulation())
			{
				assessment = CloneAndAddLevelRegulation(assessment);
			}
			// Same as the local path, but no taskId resource is added.
			RunAssessment(assessment, sharedAssessmentStageInfo, contextId);
			return true;
		}
		if (currentStage is LocalPLAssessmentStageInfo localPLAssessmentStageInfo)
		{
			PLAssessmentInfo pLAssessmentInfo = localPLAssessmentStageInfo.PLAssessmentInfo;
			if (pLAssessmentInfo == null)
			{
				menuManager.InitiateErrorBreak("Missing Assessment: " + localPLAssessmentStageInfo.DisplayText, 6, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			// PL assessments get no level-regulation step.
			RunPLAssessment(pLAssessmentInfo);
			return true;
		}
		if (currentStage is BreakStageInfo breakStageInfo)
		{
			GlobalServiceProvider.AddResourceToContext(contextId, "taskId", breakStageInfo.TaskId);
			// The callback maps the break's task type and scene to its subcontext when the menu
			// loads the scene.
			menuManager.InitiateBreak(breakStageInfo, scriptContext, delegate(string sceneName)
			{
				OnStageAboutToLoad(breakStageInfo, sceneName, contextId);
			});
			PushedWindowState = true;
			return true;
		}
		if (currentStage is InputStageInfo inputStageInfo)
		{
			menuManager.InitiateInput(inputStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is ReportStageInfo reportStageInfo)
		{
			menuManager.InitiateReport(reportStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is ConfigurationStageInfo configurationStageInfo)
		{
			// Configuration stages open no window; they update the map and the script context,
			// then continue straight away.
			ApplyConfiguration(configurationStageInfo);
			return await RunNextStage();
		}
		if (currentStage is ConfigureSkinStageInfo configureSkinStageInfo)
		{
			// The new SkinManager is not stored by this runner.
			new CoreSkin.SkinManager(configureSkinStageInfo, serviceProviderContextId);
			return await RunNextStage();
		}
		if (currentStage is PlatformLocalizationStageInfo platformLocalizationStageInfo)
		{
			PlatformLocalizationSettings.Initialize();
			// The language is applied only if initialisation succeeded; either way the battery
			// continues.
			if (PlatformLocalizationSettings.IsInitialized)
			{
				PlatformLocalizationSettings.ApplyLanguage(platformLocalizationStageInfo.SelectedLanguage);
			}
			return await RunNextStage();
		}
		if (currentStage is LanguageRegionSelectionStageInfo languageRegionSelectionStageInfo)
		{
			// An existing manager is reconfigured if it belongs to exactly this context level, or
			// if it is global and the stage asks to be set globally. Otherwise a new manager is
			// created for this context, e.g. a global manager with SetGlobally false gets a new
			// local one.
			if (GlobalServiceProvider.TryGetResourceFromContext<LocalizationManager>(serviceProviderContextId, "localizationManager", out var resource) && (resource.LocalizationContextLevel == serviceProviderContextId || (resource.IsGlobal && languageRegionSelectionStageInfo.SetGlobally)))
			{
				resource.Configure(languageRegionSelectionStageInfo);
				return await RunNextStage();
			}
			new LocalizationManager(languageRegionSelectionStageInfo, serviceProviderContextId);
			return await RunNextStage();
		}
		if (currentStage is LanguageBatteryStage languageBatteryStage)
		{
			if (GlobalServiceProvider.TryGetResourceFromContext<LocalizationManager>(serviceProviderContextId, "localizationManager", out var localizationManager))
			{
				// Guid.Parse throws FormatException on a malformed DataTaskID; nothing here
				// catches it, so it propagates to the caller.
				localizationManager.AddLocalizationData(Guid.Parse(languageBatteryStage.DataTaskID), languageBatteryStage.SelectedLanguage, languageBatteryStage.LanguageData.ProcessedData);
			}
			else
			{
				Debug.LogError("Could not set language data. (Is there a language/region selection battery stage running before this stage?).");
			}
			return await RunNextStage();
		}
		if (currentStage is IncrementProgressStageInfo incrementProgressStageInfo)
		{
			// Progress is read as a double and increased by IncrementBy, so 2 plus 0.5 stores 2.5.
			// A missing configuration or variable is only logged, and the battery moves on.
			if (HasConfiguration<ProgressConfigurationOptions>())
			{
				string curProgressKey = GetConfiguration<ProgressConfigurationOptions>().CurProgressKey;
				if (!string.IsNullOrWhiteSpace(curProgressKey) && scriptContext.VariableExists(curProgressKey))
				{
					double newProgress = scriptContext.GetExistingValue<double>(curProgressKey) + incrementProgressStageInfo.IncrementBy;
					scriptContext.SetExistingValue(curProgressKey, newProgress);
				}
				else
				{
					Debug.LogError(incrementProgressStageInfo.DisplayName + ": Global variable \"" + curProgressKey + "\" does not exist");
				}
			}
			else
			{
				Debug.LogError(incrementProgressStageInfo.DisplayName + ": Attempting to increment progress when no progress configuration is present.");
			}
			return await RunNextStage();
		}
		if (currentStage is SessionTimerStageInfo sessionTimerStageInfo)
		{
			CoreSessionTimer.SessionTimerManager.Instance.RunBatteryStage(sessionTimerStageInfo);
			return await RunNextStage();
		}
		if (currentStage is ScriptStageInfo scriptStageInfo)
		{
			try
			{
				// The try also covers the recursive RunNextStage, so later stages' exceptions are
				// reported as this script stage's failure.
				scriptStageInfo.Execute(scriptContext);
				return await RunNextStage();
			}
			catch (ScriptRuntimeException ex3)
			{
				menuManager.InitiateErrorBreak("Script Runtime Error: Battery stage \"" + scriptStageInfo.DisplayName + "\" failed with error: " + ex3.Message + ".", 30, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
			catch (Exception ex4)
			{
				menuManager.InitiateErrorBreak("Script Runtime Exception: Battery stage \"" + scriptStageInfo.DisplayName + "\" failed with error: " + ex4.Message + ".", 30, false, true, scriptContext);
				PushedWindowState = true;
				return true;
			}
		}
		if (currentStage is InstructionsStageInfo instructionsStageInfo)
		{
			menuManager.InitiateInstructions(instructionsStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is TestAudioStageInfo testAudioStageInfo)
		{
			menuManager.InitiateAudioTest(testAudioStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is SurveyStageInfo surveyStageInfo)
		{
			menuManager.InitiateSurvey(surveyStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is VisualizationStageInfo visualizationStageInfo)
		{
			AssessmentInfo visualizedAssessment = visualizationStageInfo.AssessmentInfo;
			// With no assessment, this returns true without opening a window or setting
			// PushedWindowState.
			if (visualizedAssessment != null)
			{
				if (!visualizedAssessment.HasLevelRegulation())
				{
					visualizedAssessment = CloneAndAddLevelRegulation(visualizedAssessment);
				}
				menuManager.InitiateVisualization(visualizedAssessment, scriptContext);
				PushedWindowState = true;
			}
			return true;
		}
		if (currentStage is MatrixReasoningStageInfo matrixReasoningStageInfo)
		{
			// General stages load a scene whose entry point reports completion through
			// OnStageFinished; stages passed to menuManager.Initiate* are finished by the menu
			// instead.
			RunGeneralBatteryStage(MenuManager.WindowState.MatrixReasoning, matrixReasoningStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is DogsAndMonkeysStageInfo dogsAndMonkeysStageInfo)
		{
			menuManager.InitiateDogsAndMonkeys(dogsAndMonkeysStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CorsiBlocksStageInfo corsiBlocksStageInfo)
		{
			menuManager.InitiateCorsiBlocks(corsiBlocksStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is TrailMakingBaseStageInfo trailMakingStage)
		{
			menuManager.InitiateTrailMakingTask(trailMakingStage, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is WordListBaseStageInfo wordListStage)
		{
			menuManager.InitiateWordListTask(wordListStage, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is QuestionBaseStageInfo questionStage)
		{
			menuManager.InitiateQuestionTask(questionStage, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is ACT.Drawing.DrawingBaseStageInfo drawingStage)
		{
			menuManager.InitiateDrawingTask(drawingStage, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is AvdatStageInfo avdatStageInfo)
		{
			menuManager.InitiateAvdatTask(avdatStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is ReadingSpeedStageInfo readingSpeedStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.ReadingSpeed, readingSpeedStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is SpaceRaceTutorialStageInfo spaceRaceTutorialStageInfo)
		{
			menuManager.InitiateSpaceRaceTutorial(spaceRaceTutorialStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CancellationTaskStageInfo cancellationTaskStageInfo)
		{
			menuManager.InitiateCancellationTask(cancellationTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is LetterNumberStageInfo letterNumberStageInfo)
		{
			menuManager.InitiateLetterNumberTask(letterNumberStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is FlankerStageInfo flankerStageInfo)
		{
			menuManager.InitiateFlankerTask(flankerStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NBackStageInfo nBackStageInfo)
		{
			menuManager.InitiateNBackTask(nBackStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is RuleSwitchStageInfo ruleSwitchStageInfo)
		{
			menuManager.InitiateRuleSwitchTask(ruleSwitchStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is PodInitializationStageInfo podInitializationStageInfo)
		{
			// Already-initialised hardware skips the stage without opening a window.
			if (PodManager.Initialized)
			{
				return await RunNextStage();
			}
			menuManager.InitiatePodInitialization(podInitializationStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is PasatPlusStageInfo pasatPlusStageInfo)
		{
			menuManager.InitiatePasatPlusTask(pasatPlusStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is MuriHubTaskStageInfo muriHubTaskStageInfo)
		{
			menuManager.InitiateMuriHubTask(muriHubTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is DmccAxCptTaskStageInfo dmccAxCptTaskStageInfo)
		{
			menuManager.InitiateDmccAxCptTask(dmccAxCptTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is DmccCuedTaskSwitchingTaskStageInfo dmccCuedTaskSwitchingTaskStageInfo)
		{
			menuManager.InitiateDmccCuedTaskSwitchingTask(dmccCuedTaskSwitchingTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is DmccSternbergTaskStageInfo dmccSternbergTaskStageInfo)
		{
			menuManager.InitiateDmccSternbergTask(dmccSternbergTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is DmccStroopTaskStageInfo dmccStroopTaskStageInfo)
		{
			menuManager.InitiateDmccStroopTask(dmccStroopTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is DalbeViaTaskStageInfo dalbeViaTaskStageInfo)
		{
			menuManager.InitiateDalbeViaTask(dalbeViaTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is LanneVoTaskStageInfo lanneVoTaskStageInfo)
		{
			menuManager.InitiateLanneVoTask(lanneVoTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is VelveTorTaskStageInfo velveTorTaskStageInfo)
		{
			menuManager.InitiateVelveTorTask(velveTorTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is Back2TaskStageInfo back2TaskStageInfo)
		{
			menuManager.InitiateBack2Task(back2TaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is MuriMultiTaskStageInfo muriMultiTaskStageInfo)
		{
			menuManager.InitiateMuriMultiTask(muriMultiTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewMuriStarterTaskStageInfo newMuriStarterTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewMuriStarterTask, newMuriStarterTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewMuriHubTaskStageInfo newMuriHubTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewMuriHubTask, newMuriHubTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewDmccAxCptTaskStageInfo newDmccAxCptTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewDmccAxCptTask, newDmccAxCptTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewDmccCuedTaskSwitchingTaskStageInfo newDmccCuedTaskSwitchingTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewDmccCuedTaskSwitchingTask, newDmccCuedTaskSwitchingTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewDmccSternbergTaskStageInfo newDmccSternbergTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewDmccSternbergTask, newDmccSternbergTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewDmccStroopTaskStageInfo newDmccStroopTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewDmccStroopTask, newDmccStroopTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewDalbeViaTaskStageInfo newDalbeViaTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewDalbeViaTask, newDalbeViaTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewLanneVoTaskStageInfo newLanneVoTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewLanneVoTask, newLanneVoTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewVelveTorTaskStageInfo newVelveTorTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewVelveTorTask, newVelveTorTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewBack2TaskStageInfo newBack2TaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewBack2Task, newBack2TaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewMuriMultiTaskStageInfo newMuriMultiTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewMuriMultiTask, newMuriMultiTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is MatchToSampleTaskStageInfo matchToSampleTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.MatchToSampleTask, matchToSampleTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is RecollectNBackGamifiedTaskStageInfo recollectNBackGamifiedTaskStageInfo)
		{
			// Stages with a bootstrapper pass it to the scene's entry point before the task
			// begins.
			RunGeneralBatteryStage(MenuManager.WindowState.RecollectNBackGamifiedTask, recollectNBackGamifiedTaskStageInfo, contextId, new RecollectNBackGamifiedTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CoreNBackTaskStageInfo coreNBackTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.CoreNBackTask, coreNBackTaskStageInfo, contextId, new RecollectNBackGamifiedTaskBootstrapper());
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CoreKnowledgeBuilderTaskStageInfo coreKnowledgeBuilderTaskStageInfo)
		{
			menuManager.InitiateCoreKnowledgeBuilderTask(coreKnowledgeBuilderTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CoreSpanTaskStageInfo coreSpanTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.CoreSpanTask, coreSpanTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is MNReadTaskStageInfo mnreadTaskStageInfo)
		{
			menuManager.InitiateMNReadTask(mnreadTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is XRPsysMNReadTaskStageInfo xrp_MNReadTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysMNReadTask, xrp_MNReadTaskStageInfo, contextId, new MNReadVRTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is NewMNReadTaskStageInfo newMNReadTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.NewMNReadTask, newMNReadTaskStageInfo, contextId, new NewMNReadTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is ChegssTaskStageInfo chegssTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.ChegssTask, chegssTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatHubTaskStageInfo eFMatHubTaskStageInfo)
		{
			menuManager.InitiateEFMatHubTask(eFMatHubTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatFlankerTaskStageInfo eFMatFlankerTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.EFMatFlankerTask, eFMatFlankerTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatCountermandingTaskStageInfo eFMatCountermandingTaskStageInfo)
		{
			menuManager.InitiateEFMatCountermandingTask(eFMatCountermandingTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatRuleSwitchTaskStageInfo eFMatRuleSwitchTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.EFMatRuleSwitchTask, eFMatRuleSwitchTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatCancellationTaskStageInfo eFMatCancellationTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.EFMatCancellationTask, eFMatCancellationTaskStageInfo, contextId, new EFMatCancellationBootstrapper());
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatMagnitudeTaskStageInfo eFMatMagnitudeTaskStageInfo)
		{
			menuManager.InitiateEFMatMagnitudeTask(eFMatMagnitudeTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatStroopTaskStageInfo eFMatStroopTaskStageInfo)
		{
			menuManager.InitiateEFMatStroopTask(eFMatStroopTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatCorsiTaskStageInfo eFMatCorsiTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.EFMatCorsiTask, eFMatCorsiTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatCorsiDistractorTaskStageInfo eFMatCorsiDistractorTaskStageInfo)
		{
			menuManager.InitiateEFMatCorsiDistractorTask(eFMatCorsiDistractorTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatNumberLineTaskStageInfo eFMatNumberLineTaskStageInfo)
		{
			menuManager.InitiateEFMatNumberLineTask(eFMatNumberLineTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatPasatTaskStageInfo eFMatPasatTaskStageInfo)
		{
			menuManager.InitiateEFMatPasatTask(eFMatPasatTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EFMatFluencyTaskStageInfo eFMatFluencyTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.EFMatFluencyTask, eFMatFluencyTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is SimpleStimulusResponseTaskStageInfo simpleStimulusResponseTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.SimpleStimulusResponseTask, simpleStimulusResponseTaskStageInfo, contextId, new SimpleStimulusResponseTaskBootstrapper());
			PushedWindowState = true;
			return true;
		}
		if (currentStage is MotTaskStageInfo motTaskStageInfo)
		{
			menuManager.InitiateMotTask(motTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is UfovTaskStageInfo ufovTaskStageInfo)
		{
			menuManager.InitiateUfovTask(ufovTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CoreTutorialTaskStageInfo coreTutorialTaskStageInfo)
		{
			// The configuration is applied before any parallel split, so both the tutorial and the
			// stage run alongside it see it.
			if (coreTutorialTaskStageInfo.ShouldApplyConfiguration)
			{
				PropertyGroupExtensions.InitializeParameters(coreTutorialTaskStageInfo.BatteryStageConfiguration, scriptContext);
				ApplyConfiguration(coreTutorialTaskStageInfo.BatteryStageConfiguration);
				PropertyGroupExtensions.PopulateScriptContextOutputs(coreTutorialTaskStageInfo.BatteryStageConfiguration, scriptContext);
			}
			if (coreTutorialTaskStageInfo.LoadInParallel)
			{
				// Clearing LoadInParallel on the clone means that, if the clone is dispatched
				// through this method again, it takes the normal branch instead of splitting
				// again.
				CoreTutorialTaskStageInfo tutorialClone = PropertyGroupExtensions.Clone(coreTutorialTaskStageInfo);
				tutorialClone.LoadInParallel = false;
				// The following stage is taken raw, without its run condition being checked. If
				// the battery has ended, the tutorial runs alone in the parallel block.
				BatteryStageInfo advancedStage = await AdvanceToNextStage();
				List<BatteryStageInfo> tutorialStages = new List<BatteryStageInfo> { tutorialClone };
				if (advancedStage != null)
				{
					tutorialStages.Add(advancedStage);
				}
				return await RunStagesInParallel(tutorialStages, new TutorialParallelBlockProperties());
			}
			if (coreTutorialTaskStageInfo.UseMenuTransition)
			{
				// The menu transition decides between the default panel mode and the one without
				// automatic transition out.
				RunGeneralBatteryStage(MenuManager.WindowState.CoreTutorialTask, coreTutorialTaskStageInfo, contextId);
			}
			else
			{
				RunGeneralBatteryStage(MenuManager.WindowState.CoreTutorialTask, coreTutorialTaskStageInfo, contextId, null, ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			}
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CoreTroStageInfo coreTroStageInfo)
		{
			// Like breaks, this stage maps its type and scene through a callback when the menu
			// loads the scene.
			menuManager.InitiateCoreTro(coreTroStageInfo, scriptContext, delegate(string sceneName)
			{
				OnStageAboutToLoad(coreTroStageInfo, sceneName, contextId);
			});
			PushedWindowState = true;
			return true;
		}
		if (currentStage is RecollectSpanGamifiedTaskStageInfo recollectSpanGamifiedTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.RecollectSpanGamifiedTask, recollectSpanGamifiedTaskStageInfo, contextId, new RecollectSpanGamifiedTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is RecollectSpanTaskStageInfo recollectSpanTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.RecollectSpanTask, recollectSpanTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is GaborContourTaskStageInfo gaborContourTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.GaborContourTask, gaborContourTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is GaborContourTutorialStageInfo gaborContourTutorialStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.GaborContourTutorial, gaborContourTutorialStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is VisionResultsStageInfo visionResultsStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.VisionResultsScreen, visionResultsStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is ER40StageInfo eR40StageInfo)
		{
			menuManager.InitiateER40Task(eR40StageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is PodYesNoStageInfo podYesNoStageInfo)
		{
			menuManager.InitiatePodYesNoTask(podYesNoStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is PodOpenIntervalStageInfo podOpenIntervalStageInfo)
		{
			menuManager.InitiatePodOpenIntervalTask(podOpenIntervalStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is PodCustomSelectionStageInfo podCustomSelectionStageInfo)
		{
			menuManager.InitiatePodCustomSelectionTask(podCustomSelectionStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is AmbientNoiseStageInfo ambientNoiseStageInfo)
		{
			menuManager.InitiateAmbientMonitoring(ambientNoiseStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is AmbientNoiseFollowupStageInfo ambientNoiseFollowupStageInfo)
		{
			menuManager.InitiateAmbientMonitoringFollowup(ambientNoiseFollowupStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is KBStageInfo kbStageInfo)
		{
			menuManager.InitiateKnowledgeBuildersTask(kbStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is VideoTaskStageInfo videoTaskStageInfo)
		{
			menuManager.InitiateVideoTask(videoTaskStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is RdkTesterStageInfo rdkTesterStageInfo)
		{
			menuManager.InitiateRdkTesterTask(rdkTesterStageInfo, scriptContext);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is AdhdProgressionDummyTaskStageInfo adhdProgressionDummyTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.AdhdProgressionDummyTask, adhdProgressionDummyTaskStageInfo, contextId, new AdhdProgressionDummyTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is PolyRulesGamifiedTaskStageInfo polyRulesGamifiedTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.PolyRulesGamifiedTask, polyRulesGamifiedTaskStageInfo, contextId, new PolyRulesGamifiedBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is PolyRulesTaskStageInfo polyRulesTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.PolyRulesGamifiedTask, polyRulesTaskStageInfo, contextId, new PolyRulesTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is GoNoGoGamifiedTaskStageInfo goNoGoGamifiedTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.GoNoGoGamifiedTask, goNoGoGamifiedTaskStageInfo, contextId, new GoNoGoGamifiedBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is GoNoGoTaskStageInfo goNoGoTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.GoNoGoTask, goNoGoTaskStageInfo, contextId, new GoNoGoTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CoreGiltTaskStageInfo coreGiltTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.CoreGiltTask, coreGiltTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is CoreEVTTaskStageInfo coreEVTTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.CoreEVTTask, coreEVTTaskStageInfo, contextId);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is MARTTaskStageInfo martTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.MARTTask, martTaskStageInfo, contextId, new MARTTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is SMETTaskStageInfo sMETTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.SMETTask, sMETTaskStageInfo, contextId, new SMETTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is SOMListeningTaskStageInfo sOMListeningTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.SOMListeningTask, sOMListeningTaskStageInfo, contextId, new SOMListeningTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is SOMProgressionDummyTaskStageInfo sOMProgressionDummyTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.SOMProgressionDummyTask, sOMProgressionDummyTaskStageInfo, contextId, new SOMProgressionDummyTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EyeTrackingStartStageInfo eyeTrackingStartStageInfo)
		{
			// The start step is awaited before the next stage, while the stop step below is called
			// without waiting.
			await eyeTrackingStartStageInfo.Execute();
			return await RunNextStage();
		}
		if (currentStage is EyeTrackingStopStageInfo eyeTrackingStopStageInfo)
		{
			eyeTrackingStopStageInfo.Execute();
			return await RunNextStage();
		}
		if (currentStage is SkinningTaskStageInfo skinningTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.SkinningTask, skinningTaskStageInfo, contextId, new SkinningTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is EyeTrackingVRCalibrationStageInfo)
		{
			// The battery does not advance until this awaited calibration request completes.
			await EyeTrackingCalibrationVRManager.RequestCalibrationAndWait(30f);
			return await RunNextStage();
		}
		if (currentStage is XRPsysBaseStageInfo xrpsysBaseStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysBaseTask, xrpsysBaseStageInfo, contextId, new XRPsysBaseBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is XRPsysAcuityTaskStageInfo xrpsysAcuityTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysAcuityTask, xrpsysAcuityTaskStageInfo, contextId, new XRPsysAcuityTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is XRPsysPerimetryTaskStageInfo xrpsysPerimetryTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysPerimetryTask, xrpsysPerimetryTaskStageInfo, contextId, new XRPsysPerimetryTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is XRPsysGlobalMotionTaskStageInfo xrpsysGlobalMotionTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysGlobalMotionTask, xrpsysGlobalMotionTaskStageInfo, contextId, new XRPsysGlobalMotionTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is XRPsysCSFTaskStageInfo xrpsysCSFTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysCSFTask, xrpsysCSFTaskStageInfo, contextId, new XRPsysCSFTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is XRPsysFixationStabilityTaskStageInfo xrpsysFixationStabilityTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysFixationStabilityTask, xrpsysFixationStabilityTaskStageInfo, contextId, new XRPsysFixationStabilityTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		if (currentStage is XRPsysTrailMakingTaskStageInfo xrpsysTrailMakingTaskStageInfo)
		{
			RunGeneralBatteryStage(MenuManager.WindowState.XRPsysTrailMakingTask, xrpsysTrailMakingTaskStageInfo, contextId, new XRPsysTrailMakingTaskBootstrapper(), ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
			PushedWindowState = true;
			return true;
		}
		// Unknown stage types are logged and skipped, so the battery keeps going.
		Debug.LogError(string.Format("Unimplemented BatteryStageInfo Support: {0}", currentStage));
		return await RunNextStage();
	}

	/// <summary>
	/// The parallel runner becomes the nested level, and RunNextStage starts it at once. Clearing
	/// the loop context stops a finished parallel block from being treated as a looping
	/// conditional.
	/// </summary>
	private async Task<bool> RunStagesInParallel(List<BatteryStageInfo> parallelStages, IParallelBlockPropertyGroup parallelBlockProperties)
	{
		Debug.Log("Running parallel stages: " + string.Join(",", parallelStages.Select((BatteryStageInfo x) => x.DisplayName)));
		subBatteryRunner = new ParallelBatteryStageRunner(parallelStages, scriptContext, CreateSubBatteryContext("ParallelSubBattery"), menuManager, parallelBlockProperties);
		loopingScriptContext = null;
		return await RunNextStage();
	}

	/// <summary>
	/// An empty TaskId adds no resource. The first callback runs before the scene loads and sets up
	/// the service mappings; the second runs after loading and starts the entry point with the
	/// stage info.
	/// </summary>
	private void RunGeneralBatteryStage(MenuManager.WindowState windowState, GeneralBatteryStageInfo stageInfo, Guid contextId, GeneralTaskBootstrapper bootstrapper = null, ShowPanelMode mode = ShowPanelMode.DYNAMIC)
	{
		if (stageInfo.TaskId != Guid.Empty)
		{
			GlobalServiceProvider.AddResourceToContext(contextId, "taskId", stageInfo.TaskId);
		}
		menuManager.InitiateGeneralBatteryStage(windowState, mode, delegate(string sceneName)
		{
			OnStageAboutToLoad(stageInfo, sceneName, contextId);
		}, delegate(Scene scene)
		{
			RunGeneralBatteryStageInitializationHelper(stageInfo, contextId, scene, bootstrapper).BeginTask(stageInfo);
		});
	}

	/// <summary>
	/// Same flow as RunGeneralBatteryStage, but mappings use the parent stage while BeginTask
	/// receives the assessment; no taskId is added here.
	/// </summary>
	private void RunGeneralAssessment(MenuManager.WindowState windowState, AssessmentInfo assessmentInfo, BatteryStageInfo parentStageInfo, Guid contextId, GeneralTaskBootstrapper bootstrapper = null, ShowPanelMode mode = ShowPanelMode.DYNAMIC)
	{
		menuManager.InitiateGeneralBatteryStage(windowState, mode, delegate(string sceneName)
		{
			OnStageAboutToLoad(parentStageInfo, sceneName, contextId);
		}, delegate(Scene scene)
		{
			RunGeneralBatteryStageInitializationHelper(parentStageInfo, contextId, scene, bootstrapper).BeginTask(assessmentInfo);
		});
	}

	/// <summary>
	/// Wires the scene's entry point to this stage's subcontext and script context. Its completion
	/// callback calls OnStageFinished with this scene's name, which undoes the mappings made before
	/// loading.
	/// </summary>
	private IBatteryStageEntryPoint RunGeneralBatteryStageInitializationHelper(BatteryStageInfo stageInfo, Guid contextId, Scene scene, GeneralTaskBootstrapper bootstrapper = null)
	{
		IBatteryStageEntryPoint entryPoint = scene.GetComponentInChildren<IBatteryStageEntryPoint>(false);
		entryPoint.Setup(contextId, scriptContext, delegate(FinishBatteryStageParams finishParams)
		{
			OnStageFinished(stageInfo, scene.name, contextId, finishParams);
		});
		if (bootstrapper != null)
		{
			entryPoint.SetBootstrapper(bootstrapper);
		}
		return entryPoint;
	}

	/// <summary>
	/// Assessments with missing modules produce an error break instead of running.
	/// </summary>
	private void RunAssessment(AssessmentInfo assessment, BatteryStageInfo parentStageInfo, Guid contextId)
	{
		if (!assessment.GetHasRequiredModules())
		{
			menuManager.InitiateErrorBreak("Missing Module for assessment: " + assessment.Name, 30, false, true, scriptContext);
			PushedWindowState = true;
			return;
		}
		// This mode is used only by the default branch; the task types with their own cases run
		// with the default DYNAMIC mode.
		ShowPanelMode mode = ((!assessment.TestingFeatures.GetHideIncomingTransition()) ? ShowPanelMode.DYNAMIC : ShowPanelMode.DYNAMIC_NO_AUTO_TRANSITION_OUT);
		switch (assessment.TaskType)
		{
		case TaskType.DirectionTask:
			RunGeneralAssessment(MenuManager.WindowState.DirectionTask, assessment, parentStageInfo, contextId, new DirectionTaskBootstrapper());
			break;
		case TaskType.GamifiedDirectionTask:
			RunGeneralAssessment(MenuManager.WindowState.DirectionTask, assessment, parentStageInfo, contextId, new GamifiedDirectionTaskBootstrapper());
			break;
		// Both task types share one window state and bootstrapper, as do the two gamified types
		// below.
		case TaskType.BKBTask:
		case TaskType.BUCTask:
			RunGeneralAssessment(MenuManager.WindowState.VoiceTask, assessment, parentStageInfo, contextId, new VoiceTaskBootstrapper());
			break;
		case TaskType.GamifiedBKBTask:
		case TaskType.GamifiedBUCTask:
			RunGeneralAssessment(MenuManager.WindowState.VoiceTask, assessment, parentStageInfo, contextId, new GamifiedVoiceTaskBootstrapper());
			break;
		case TaskType.ForagingTask:
			RunGeneralAssessment(MenuManager.WindowState.ForagingTask, assessment, parentStageInfo, contextId, new ForagingTaskBootstrapper());
			break;
		default:
			menuManager.InitiateTask(assessment, scriptContext, mode);
			break;
		}
		// Set after every switch branch, since each one starts a window.
		PushedWindowState = true;
	}

	private void RunPLAssessment(PLAssessmentInfo assessment)
	{
		// The hide-transition flag goes straight to the menu instead of being turned into a panel
		// mode.
		menuManager.InitiatePLTask(assessment, scriptContext, assessment.PLTestingFeatures.GetHideIncomingTransition());
		PushedWindowState = true;
	}

	private Guid CreateSubBatteryContext(string name)
	{
		return GlobalServiceProvider.CreateSubcontext(serviceProviderContextId, name);
	}

	/// <summary>
	/// The new transform is added to the cloned assessment's collection, then named and given that
	/// collection as its parent; the argument's reference is replaced by the clone first.
	/// </summary>
	private static AssessmentInfo CloneAndAddLevelRegulation(AssessmentInfo assessment)
	{
		assessment = assessment.Clone();
		LevelRegulatorTransform transform = new LevelRegulatorTransform();
		assessment.StimulusCollection.TransformCollection.Transforms.Add(transform);
		transform.ItemTitle = "Level Regulation";
		transform.SetParent(assessment.StimulusCollection.TransformCollection);
		return assessment;
	}
}
