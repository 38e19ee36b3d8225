using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BGC.Parameters;
using BGC.Parameters.Exceptions;
using BGC.Reports;
using BGC.Scripting;
using BGC.Scripting.Exceptions;
using BGC.Scripting.Members;
using BGC.Settings;
using BGC.Study;
using BGC.UI.Dialogs;
using BGC.Users;
using BGC.Utility;
using Core.DownloadManager;
using CoreSessionTimer;
using DG.Tweening;
using Downloadable;
using Serialization;
using Stimuli;
using Stimuli.PL;
using Study;
using UnityEngine;

/// <summary>
/// Manages running batteries
/// </summary>
public static class BatteryManager
{
    /// <summary>
    /// For a battery that includes calibration, uses LocalId as a research ID to retrieve the participant's calibration data.
    /// </summary>
    public static string LocalId
    {
        get
        {
            // A non-blank server code takes precedence. The user name is used only when the code
            // is null, empty or whitespace.
            var localId = BGCScience.ServerCode;
            if (string.IsNullOrWhiteSpace(localId))
                localId = PlayerData.UserName;
            return localId;
        }
    }
    
    private static IBatteryStageRunner batteryStageRunner;

    /// <summary>
    /// If true, we are currently running a battery
    /// </summary>
    public static bool IsRunningBattery => batteryStageRunner != null;

    /// <summary>
    /// The running battery's service context, which ends with the battery; the root when none runs.
    /// </summary>
    public static Guid ContextId => batteryStageRunner?.ServiceProviderContextId ?? Guid.Empty;
    
    /// <summary>
    /// Starts the battery
    /// </summary>
    /// <param name="info"></param>
    /// <param name="menuManager"></param>
    /// <param name="createBatteryRunnerOverride">Used in some situations, such as running a Benchmark battery, to start a more specific battery</param>
    /// <returns></returns>
    public static async Task RunBattery(BatteryInfo info, MenuManager menuManager, Func<GlobalRuntimeContext, Guid, MenuManager,IBatteryStageRunner> createBatteryRunnerOverride = null)
    {
        List<BatteryStageInfo> additionalPrependedStages = null;
        // Validation and downloads run before any window, report or context state changes, so a
        // rejected or failed battery returns with nothing to undo.
        if (info != null)
        {
            if (!PreprocessAndVerifyBattery(info, out additionalPrependedStages))
            {
                return;
            }

            bool isSuccess = await DownloadBatteryRequirements(info);
            if (!isSuccess)
                return;
        }
        
        //Save current window state.  This is for returning the window to its previous size/location
        menuManager.PushCurrentWindowState();
        
        //Fullscreen state depedending on user setting
        bool isFullscreen = BaseSettingsMenu.GetSettingBool("EnableFullscreenInBatteries");
        if (WindowManager.Instance != null)
            WindowManager.Instance.DesiredFullscreen = isFullscreen;
        
        //Create report
        string batteryName = info==null? "Custom": info.Name;
        UserAdapter.currentReport = new ReportElement(PlayerData.UserName, batteryName, DateTime.Now);
            
        //Create variable context for battery
        var batteryContext = new GlobalRuntimeContext();
        var batteryContextId = GlobalServiceProvider.CreateSubcontext(batteryName);

        if (info != null)
        {
            // Set up stage info list
            IEnumerable<BatteryStageInfo> allStages;
            // Prepended warning and input stages run before the battery's own stages. Their order
            // is volume warning, then level regulation, then unsatisfied variables, matching the
            // order they are added in PreprocessAndVerifyBattery.
            if (additionalPrependedStages is {Count: > 0})
            {
                var allStagesEnumerable = additionalPrependedStages.Concat(info.Stages);
                allStages = allStagesEnumerable;
            }
            else
                allStages = info.Stages;
            
            batteryStageRunner = new StandardBatteryStageRunner(allStages, batteryContext, batteryContextId,
                menuManager);
        }
        else
            batteryStageRunner = createBatteryRunnerOverride(batteryContext, batteryContextId, menuManager);
        
        //Clear battery logs & start battery
        LogManager.ClearBatteryLogs();
        // BatteryNumber goes up once per battery. RunNumber is set to -1 so that the first
        // NextBatteryPhase increment makes the first stage run 0. Both are saved before the first
        // stage starts.
        SettingsMenu.BatteryNumber++;
        SettingsMenu.RunNumber = -1;
        PlayerData.Save();

        // False means the runner had no stage it could run. The dialog then aborts the battery so
        // the runner and its subcontext are released.
        if (!await NextBatteryPhase())
        {
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, $"Battery", 
                $"This Battery had no rendered stages.",
                (u) =>
                {
                    BatteryManager.AbortBattery(false);
                });
        }
    }

    /// <summary>
    /// Runs a break during a Benchmark session.  This just creates a temporary battery with just the break stage in it.
    /// </summary>
    /// <param name="messageSessionElement"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task RunBreak(MessageSessionElement messageSessionElement, MenuManager menuManager)
    {
        // The cast to int drops any fractional part of timeLimit, so 12.9 becomes a break of 12.
        BatteryInfo tempBatteryInfo = new BatteryInfo("Temp Break Battery", new BreakStageInfo()
        {
            BreakDuration = (int)messageSessionElement.timeLimit,
            BreakText = messageSessionElement.message,
            AutomaticallyEndBreak = messageSessionElement.autoProgress,
            AllowSkipBreak = !messageSessionElement.preventSkip,
        });
        var task = RunBattery(tempBatteryInfo, menuManager);
        return task;
    }

    /// <summary>
    /// Runs a "begin" during a Benchmark session.  This just creates a temporary battery with just the break stage in it.
    /// </summary>
    /// <param name="beginSessionElement"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task RunBegin(BeginSessionElement beginSessionElement, MenuManager menuManager)
    {
        BatteryInfo tempBatteryInfo = new BatteryInfo("Temp Break Battery", new InstructionsStageInfo()
        {
            HeaderText = "Session Beginning", 
            InstructionsText = beginSessionElement.message,
        });
        var task = RunBattery(tempBatteryInfo, menuManager);
        return task;
    }
    
    /// <summary>
    /// Runs a "begin" during a Benchmark session where the experimenter has left progression methods blank.  This just creates a temporary battery with just the break stage in it.
    /// </summary>
    /// <param name="scriptedBeginSessionElement"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task RunBeginScripted(ScriptedBeginSessionElement scriptedBeginSessionElement, MenuManager menuManager)
    {
        BatteryInfo tempBatteryInfo = new BatteryInfo("Temp Break Battery", new InstructionsStageInfo()
        {
            HeaderText = "Session Beginning", 
            InstructionsText = scriptedBeginSessionElement.message,
        });
        var task = RunBattery(tempBatteryInfo, menuManager);
        return task;
    }
    
    /// <summary>
    /// Runs a test battery.
    /// Used by the Battery Developer menu to run various types of stages
    /// </summary>
    /// <param name="stageInfo"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task RunTestBatteryStage(IEnumerable<BatteryStageInfo> stageInfo, MenuManager menuManager)
    {
        return RunBattery(new BatteryInfo("Test Battery","", stageInfo), menuManager);
    }
    
    /// <summary>
    /// Give a local assessment an executor to run.
    /// Used by Database Manager
    /// </summary>
    /// <param name="assessment"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task RunTestAssessment(AssessmentInfo assessment, MenuManager menuManager)
    {
        return RunBattery(new BatteryInfo("Assessment Test Battery",new LocalAssessmentStageInfo(assessment)), menuManager);
    }
    
    /// <summary>
    /// Give a local PLassessment an executor to run.
    /// Used by Database Manager
    /// </summary>
    /// <param name="assessment"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task RunTestPLAssessment(PLAssessmentInfo assessment, MenuManager menuManager)
    {
        var task = RunBattery(new BatteryInfo("PLAssessment Test Battery",new LocalPLAssessmentStageInfo(assessment)), menuManager);
        return task;
    }

    /// <summary>
    /// Give a local assessment an executor to run.
    /// Used by Database Manager
    /// </summary>
    /// <param name="stageInfo"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task RunTestControlledAssessment(ControlledStageInfo stageInfo, MenuManager menuManager)
    {
        var task = RunBattery(new BatteryInfo("Controlled Test Battery", stageInfo), menuManager);
        return task;
    }

    /// <summary>
    /// Give an assessment an executor to visualize an assessment.
    /// Used by Database Manager
    /// </summary>
    /// <param name="assessment"></param>
    /// <param name="menuManager"></param>
    /// <returns></returns>
    public static Task VisualizeAssessment(AssessmentInfo assessment, MenuManager menuManager)
    {
        var task = RunBattery(new BatteryInfo("Visualization Test Battery",new VisualizationStageInfo(assessment)), menuManager);
        return task;
    }

    /// <summary>
    /// Verifies the battery can be run
    /// </summary>
    /// <param name="batteryInfo"></param>
    /// <param name="additionalPrependedStages"></param>
    /// <returns></returns>
    public static bool PreprocessAndVerifyBattery(BatteryInfo batteryInfo, out List<BatteryStageInfo> additionalPrependedStages)
    {
        additionalPrependedStages = new List<BatteryStageInfo>();
        
        //Make sure the battery can actually run without error
        //if there are zero stages or some things not hooked up, it can cause problems later
        if (batteryInfo.StageCount == 0)
        {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, "Invalid Battery", 
                "This battery cannot run as it has no stages.",
                null);
            return false;
        }

        //check for cyclical battery arrangements
        if (!ValidateNoCycles(batteryInfo, new HashSet<BatteryInfo>()))
        {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, "Battery Loop Error", 
                "There appears to be a circular loop of subbatteries in this battery.  Execution will never end.",
                null);
            return false;
        }

        //check the parallel block isn't nonsense
        string parallelBlockError = ValidateParallelBlocks(batteryInfo);
        if (!string.IsNullOrEmpty(parallelBlockError))
        {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, "Parallel Block Error",
                parallelBlockError,
                null);
            return false;
        }

        //validate tutorials
        string tutorialError = ValidateTutorials(batteryInfo);
        if (!string.IsNullOrEmpty(tutorialError))
        {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, "Error in Core Tutorial Stage",
                tutorialError,
                null);
            return false;
        }
        
        //process any assessments in the battery
        //validate input menu with a dummy rectifier
        var inputRectificationContainer = new InputRectificationContainer();
        var lastDisplayName = "";
        try
        {
            // lastDisplayName is an out parameter, so it only holds a value if the helper returns
            // normally. When an exception escapes, the catch blocks still see the empty string set
            // just above, not the stage that failed.
            ProcessAndVerifyBatteryHelper(batteryInfo.Stages, inputRectificationContainer, out lastDisplayName);
        }
        catch(KeyEmptyException dummyRectifierException)
        {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, "Parsing Error", 
                $"Parsing assessment stage \"{lastDisplayName}\" failed because a non-optional parameter in {dummyRectifierException.keyPath} was left blank.",
                null);
            return false;
        }
        catch(KeyMismatchException dummyRectifierException)
        {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info,"Parsing Error", 
                $"Parsing assessment stage \"{lastDisplayName}\" failed on parameter \"{dummyRectifierException.keyName}\" at \"{dummyRectifierException.keyPath}\" with Error: {dummyRectifierException.Message}.",
                null);
            return false;
        }catch(ScriptParsingException dummyRectifierException)
        {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info,"Parsing Error", 
                $"Parsing assessment stage \"{lastDisplayName}\" failed on " +  
                $"line {dummyRectifierException.line} column {dummyRectifierException.column}" +  
                $" with error: {dummyRectifierException.Message}.",
                null);
            return false;
        }
    
        //handle warnings & input rectification
        if (PlayerData.GetBool("RequireMaxVolume", true))
        {
            // A volume below 1 counts as not at maximum. For example, 0.95 adds the warning and
            // 1.0 does not.
            if (NativeMethods.GetVolume() < 1f)
            {
                additionalPrependedStages.Add(new InstructionsStageInfo("Volume Warning",
                    "The volume is not currently set to maximum.\nPART is intended to be run at maximum volume.  Please set the volume to 100% before proceeding."));
            }
        }

        if (RequiresLevelRegulation(batteryInfo))
        {
            additionalPrependedStages.Add(new InstructionsStageInfo("Level Regulation Warning",
                "Some stimuli being run did not have any level regulation set.\nThis has been added at 50 dB SPL"));
        }

        // Unsatisfied variables found by the rectifier pass become one input stage at the front,
        // so their values are collected before any stage that uses them.
        if (inputRectificationContainer.unsatisfiedVariables.Count > 0)
        {
            InputStageInfo inputStageInfo
                = new InputStageInfo("Unsatisfied Variables",
                    "Enter the following values");
                    
            inputStageInfo.HandleUnsatisfiedVariables(inputRectificationContainer);
            additionalPrependedStages.Add(inputStageInfo);
        }

        return true;
    }

    private static async Task<bool> DownloadBatteryRequirements(BatteryInfo batteryInfo)
    {
        BatterySerialization
            .GetAllBatteryDownloadablesRecursive(batteryInfo,
                out List<IDownloadable> readyToDownload, 
                out List<IDownloadable> dependentDownloads);
        
        // Create a configuration to receive the completion events
        var config = new BGCScienceDownloadManagerConfig(null);

        DownloadManager.Instance.StartDownloads(readyToDownload, dependentDownloads, 
            LocalId, config);

        // On failure the method waits until the user dismisses the error dialog before returning
        // false, so RunBattery does not return while the dialog is still showing.
        bool isSuccess = await config.WaitForCompletionAsync();
        
        if (!isSuccess)
        {
            var errorMessage = DownloadManager.GetStandardErrorMessage(config.DownloadError, config.DownloadableError);

            var downloadErrorTask = new TaskCompletionSource<bool>();
            ModalDialog.ShowSimpleModal(ModalDialog.Mode.Info, "Download Error",
                errorMessage, (u) =>
                {
                    downloadErrorTask.SetResult(true);
                });
            
            await downloadErrorTask.Task;
            
            return false;
        }

        return true;
    }

    //process hub battery info (or battery info with stimuli presenter in it) and show error if patchcords are not connected
    private static void ProcessAndVerifyBatteryHelper(IEnumerable<BatteryStageInfo> batteryStages, 
        InputRectificationContainer rectifier, out string lastDisplayName)
    {
        lastDisplayName = "";
        // Stages are visited last to first, and each sub-battery is expanded before its own stage
        // is handled. The rectifier therefore sees later stages before earlier ones.
        var reversedStageList = batteryStages.Reverse();
        foreach (var assessmentInfo in reversedStageList)
        {
            switch (assessmentInfo)
            {
                case SubBatteryStageInfo batteryStageInfo:
                    if (batteryStageInfo.GetBattery() != null)
                        ProcessAndVerifyBatteryHelper(batteryStageInfo.GetBattery().Stages, rectifier, out lastDisplayName);
                    break;
                case ConditionalSubBatteryStageInfo conditionalBatteryStageInfo:
                    if (conditionalBatteryStageInfo.GetBattery() != null)
                        ProcessAndVerifyBatteryHelper(conditionalBatteryStageInfo.GetBattery().Stages, rectifier, out lastDisplayName);
                    break;
                case HubBatteryStageInfo hubBatteryInfo:
                    if (hubBatteryInfo.GetBattery() != null)
                        ProcessAndVerifyBatteryHelper(hubBatteryInfo.GetBattery().Stages, rectifier, out lastDisplayName);
                    break;
                case ProgressionSubBatteryStageInfo progressionSubBatteryStageInfo:
                    if (progressionSubBatteryStageInfo.GetBattery() != null)
                        ProcessAndVerifyBatteryHelper(progressionSubBatteryStageInfo.GetBattery().Stages, rectifier, out lastDisplayName);
                    break;
            }

            // This is set before UpdateStateVarRectifier runs, so if that call throws, the error
            // dialog names the stage that failed. If a nested sub-battery throws, the name comes
            // from inside that sub-battery.
            lastDisplayName = assessmentInfo.DisplayText;
            
            assessmentInfo.UpdateStateVarRectifier(rectifier);
        }
    }

    /// <summary>
    /// Advances to the next part of the battery.
    /// </summary>
    /// <returns></returns>
    public static async Task<bool> NextBatteryPhase()
    {
        // RunNumber goes up even when RunNextStage then reports that no stage is left.
        SettingsMenu.RunNumber++;

        return await batteryStageRunner.RunNextStage();
    }

    /// <summary>
    /// Checks whether the running battery has a configuration of the specified type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static bool HasConfiguration<T>() where T : class, IBatteryStageConfiguration
    {
        // No runner means no battery is running, which gives false instead of throwing.
        return batteryStageRunner?.HasConfiguration<T>() ?? false;
    }

    /// <summary>
    /// Gets a configuration of the specified type.
    /// If somehow the stage does not appear in the battery, returns a default of that configuration so that at least the car doesn't crash.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static T GetConfiguration<T>() where T : class, IBatteryStageConfiguration, new()
    {
        T result = batteryStageRunner?.GetConfiguration<T>();

        // When the running battery has no configuration of type T, or no battery is running, a new
        // default is built every call. Changes to it are not kept between calls.
        if (result == null)
        {
            result = new T();
            result.InitializeProperties();
        }
        
        return result;
    }
    
    /// <summary>
    /// checks for infinite loops of subbatteries
    /// </summary>
    /// <param name="battery"></param>
    /// <returns></returns>
    private static bool ValidateNoCycles(BatteryInfo battery, HashSet<BatteryInfo> parents)
    {
        // A battery is in parents only while it is on the current recursion path, and it is
        // removed again on the way out. So the same sub-battery reached by two separate branches
        // is allowed, and only a battery that reaches itself counts as a cycle.
        if (!parents.Add(battery))
            return false;

        foreach (var stage in battery.Stages)
        {
            switch (stage)
            {
                case SubBatteryStageInfo batteryStageInfo:
                {
                    var subBattery = batteryStageInfo.GetBattery();
                    if (subBattery!=null && !ValidateNoCycles(subBattery, parents))
                        return false;
                    break;
                }

                case ConditionalSubBatteryStageInfo conditionalBatteryStageInfo:
                {
                    var subBattery = conditionalBatteryStageInfo.GetBattery();
                    if (subBattery!=null && !ValidateNoCycles(subBattery, parents))
                        return false;
                    break;
                }

                case HubBatteryStageInfo hubBatteryInfo:
                {
                    var subBattery = hubBatteryInfo.GetBattery();
                    if (subBattery!=null && !ValidateNoCycles(subBattery, parents))
                        return false;
                    break;
                }

                case ProgressionSubBatteryStageInfo progressionSubBatteryStageInfo:
                {
                    var subBattery = progressionSubBatteryStageInfo.GetBattery();
                    if (subBattery != null && !ValidateNoCycles(subBattery, parents))
                        return false;
                    break;
                }
            }
        }

        // If this returns false early, the battery is left in parents. That does no harm, because
        // a false result stops the whole check.
        parents.Remove(battery);
        return true;
    }

    private static string ValidateParallelBlocks(BatteryInfo battery)
    {
        bool isInParallelBlock = false;
        // Only top-level stages are checked here. Blocks inside sub-batteries are not looked at,
        // and any sub-battery stage inside a block is rejected.
        foreach (var stage in battery.Stages)
        {
            //found an opening line
            if (stage is BeginParallelStageInfo)
            {
                //error: another nested or unclosed parallel block
                if (isInParallelBlock)
                    return "Cannot begin another parallel block before the first one ends.";
                
                isInParallelBlock = true;
            }
            //found a closing line
            else if (stage is EndParallelStageInfo)
            {
                if (!isInParallelBlock)
                    return "Cannot end a parallel block without starting one.";
                
                isInParallelBlock = false;
            }
            //subbatteries have to be outside of parallel blocks
            else if (stage is SubBatteryStageInfo or ConditionalSubBatteryStageInfo or HubBatteryStageInfo or ProgressionSubBatteryStageInfo)
            {
                if (isInParallelBlock)
                    return "Starting a subbattery inside a parallel block is not supported.";
            }
            else if(stage is CoreTutorialTaskStageInfo tutorialStage)
            {
                if (isInParallelBlock && tutorialStage.LoadInParallel)
                    return "Using the \"Load In Parallel with Next Stage\" option on a tutorial while inside a parallel block is redundant and not supported. Either uncheck the option or remove the parallel block.";
            }
        }

        //error: unclosed parallel block
        if (isInParallelBlock)
            return "A parallel block was started but never ended";
        
        return null;
    }

    private static string ValidateTutorials(BatteryInfo battery)
    {
        bool previousStageIsPreloaded = false;
        foreach (var stage in battery.Stages)
        {
            bool thisStageIsPreloaded = false;
            
            if (stage is CoreTutorialTaskStageInfo tutorialStage)
            {
                // This is a tutorial. If it's loaded in parallel, we want to remember that.
                if (tutorialStage.LoadInParallel)
                    thisStageIsPreloaded = true;
            }
            else if (stage is BeginParallelStageInfo or EndParallelStageInfo)
            {
                // Using a parallel block to preload more than one stage in general isn't supported.
                // This would mean we could preload more than the tutorial at a time.
                // Even if we change this later, though, it likely wouldn't work with Core Tutorial Task
                // because we still probably wouldn't want to do preloading with subbatteries.
                // It is possible to use subbatteries with tutorials, but it would require a change to the framework.
                if (previousStageIsPreloaded)
                    return "Running a parallel block in parallel with a tutorial is not supported.";
                
            }
            else if (stage is SubBatteryStageInfo or ConditionalSubBatteryStageInfo or HubBatteryStageInfo)
            {
                if (previousStageIsPreloaded)
                    return "Running a subbattery in parallel with a tutorial is not supported.";
            }

            // Only the stage directly after a preloaded tutorial is limited. A stage that is
            // neither a tutorial nor a block nor a sub-battery clears the flag, because
            // thisStageIsPreloaded stays false.
            previousStageIsPreloaded = thisStageIsPreloaded;
        }

        // A preloaded tutorial as the last stage has nothing to load alongside, so it is rejected.
        if (previousStageIsPreloaded)
            return "Using the \"Load In Parallel with Next Stage\" option on a tutorial but no there is no next stage.";
        
        return null;
    }
    
    private static bool RequiresLevelRegulation(BatteryInfo batteryInfo)
    {
        foreach (var stage in batteryInfo.Stages)
        {
            switch (stage)
            {
                case SubBatteryStageInfo batteryStageInfo:
                    if (batteryStageInfo.GetBattery() != null && 
                        RequiresLevelRegulation(batteryStageInfo.GetBattery()))
                        return true;
                    break;
                case ConditionalSubBatteryStageInfo conditionalBatteryStageInfo:
                    if (conditionalBatteryStageInfo.GetBattery() != null && 
                        RequiresLevelRegulation(conditionalBatteryStageInfo.GetBattery()))
                        return true;
                    break;
                case HubBatteryStageInfo hubBatteryInfo:
                    if (hubBatteryInfo.GetBattery() != null && 
                        RequiresLevelRegulation(hubBatteryInfo.GetBattery()))
                        return true;
                    break;
                case ProgressionSubBatteryStageInfo progressionSubBatteryStageInfo:
                    if (progressionSubBatteryStageInfo.GetBattery() != null && 
                        RequiresLevelRegulation(progressionSubBatteryStageInfo.GetBattery()))
                        return true;
                    break;
                case LocalAssessmentStageInfo localInfo:
                    if (localInfo.AssessmentInfo != null && 
                        !localInfo.AssessmentInfo.HasLevelRegulation())
                        return true;
                    break;
                case SharedAssessmentStageInfo sharedInfo:
                    if (sharedInfo.GetAssessment() != null && 
                        !sharedInfo.GetAssessment().HasLevelRegulation())
                        return true;
                    break;
                case VisualizationStageInfo visualizationStageInfo:
                    // Unlike the other assessment cases, AssessmentInfo is not checked for null
                    // before it is used.
                    if (!visualizationStageInfo.AssessmentInfo.HasLevelRegulation())
                        return true;
                    break;
            }
        }
        return false;
    }


    /// <summary>
    /// Advances to the next battery stage, aborting the battery if there is none.
    /// </summary>
    public static async void AdvanceBatteryStage()
    {
        // async void: exceptions from the runner are not returned to the caller, and the caller
        // cannot wait for the stage change.
        if (!await NextBatteryPhase())
        {
            AbortBattery(false);
        }
    }

    /// <summary>
    /// Aborts the battery, and returns to the main menu.
    /// </summary>
    public static async void AbortBattery(bool isUserQuit = true)
    {
        //Get ready to forget reference to old battery state
        var tempBatteryStageRunner = batteryStageRunner;
        batteryStageRunner = null;
        
        //Completes the battery, waiting for the thing to die as it may be still waiting on async stuff before letting us continue
        AbortResult wasForceStopped = await tempBatteryStageRunner.Abort(false, isUserQuit);

        //If we abort and it refuses, respawn the runner
        if (wasForceStopped == AbortResult.Refused)
        {
            //Restore the refused runner and do nothing
            batteryStageRunner = tempBatteryStageRunner;
            // A refused abort puts the same runner back and moves it forward one stage, so the
            // battery keeps running as if the stage had ended normally.
            AdvanceBatteryStage();
            return;
        }

        LogManager.ClearBatteryLogs();
        
        // Eye tracking keeps running when the runner reports that the session continues, so a
        // following battery in the same session can keep logging into it.
        if (wasForceStopped != AbortResult.SessionContinuing)
        {
            PARTEyeTracking.instance.EndEyetrackingLog();
            PARTEyeTracking.instance.EndEyeTracking();
        }

        // The subcontext created in RunBattery is removed only here, after a successful abort. A
        // refused abort returns earlier, so the subcontext stays alive with the restored runner.
        GlobalServiceProvider.RemoveSubcontext(tempBatteryStageRunner.ServiceProviderContextId);
        SessionTimerManager.Instance.ClearAllTimers();
    }

    /// <summary>
    /// Aborts only part of the battery by popping its stack and running the next stage
    /// </summary>
    public static void AbortSubBattery()
    {
        // This throws if no battery is running. After popping, the next stage of the enclosing
        // battery runs, or the whole battery aborts if nothing is left.
        batteryStageRunner.PopSubBattery();
        AdvanceBatteryStage();
    }
}
