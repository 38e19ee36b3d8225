using System;
using System.Threading.Tasks;
using Stimuli;

/// <summary>
/// Runs the stages of a battery, or of a sub-battery or parallel block nested in one, one at a
/// time: BatteryManager asks it for the next stage each time a stage finishes.
/// </summary>
public interface IBatteryStageRunner
{
	/// <summary>
	/// The service context of this runner's battery; stage contexts are created under it.
	/// </summary>
	Guid ServiceProviderContextId { get; }

	/// <summary>
	/// True once this runner or a nested one has shown a window.
	/// </summary>
	bool PushedWindowState { get; }

	/// <summary>
	/// Starts the next stage; false when none is left.
	/// </summary>
	Task<bool> RunNextStage();

	Task<AbortResult> Abort(bool fromParent = false, bool isUserQuit = false);

	/// <summary>
	/// Drops the innermost running sub-battery; false when there is none.
	/// </summary>
	bool PopSubBattery();

	void Cleanup();

	bool HasConfiguration<T>() where T : class, IBatteryStageConfiguration;

	T GetConfiguration<T>() where T : class, IBatteryStageConfiguration;
}
