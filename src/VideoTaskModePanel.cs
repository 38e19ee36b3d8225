/*
 * Plays a stage's video and, when it ends, moves the battery forward or aborts it depending on the
 * abort flag. The flow runs from BeginTask through CoreVideoPlayer's finished callback to
 * FinishTask.
 */
using UnityEngine;
using BGC.Scripting;
using BGC.Users;
using CoreVideo;
using BGC.UI.Panels;

public class VideoTaskModePanel : ModePanel
{
    [SerializeField] private CoreVideoPlayer _videoPlayer;

    protected bool _isAborting = false;

    public void BeginTask(Stimuli.VideoTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // FinishTask is passed as the completion callback, so the stage advances only after
        // playback reports it has finished.
        _videoPlayer.Begin(baseStageInfo.Video.FilePath, FinishTask);
    }

    protected virtual bool IsStudyMode()
    {
        return PlayerData.GlobalData.IsLocked;
    }

    protected virtual void FinishTask()
    {
        // The abort branch aborts the whole battery; otherwise the next battery stage starts.
        if (_isAborting)
            BatteryManager.AbortBattery(true);
        else
            BatteryManager.AdvanceBatteryStage();
    }

    public override void FocusAcquired()
    {
        
    }

    public override void FocusLost()
    {
        
    }
}
