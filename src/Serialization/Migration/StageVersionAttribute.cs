using System;

namespace Serialization.Migration {

/// <summary>
/// Marks a battery-stage type with the migration schema version its serialized instances target. Stages without 
/// this attribute are treated as version 1 compatible.
/// 
/// The version is persisted on each serialized stage instance under the JSON key StageVersion at save time (only 
/// emitted when version > 1). 
/// 
/// Targeting ends up being useful for later stage type changes when migrations can't be followed exactly.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public sealed class StageVersionAttribute : Attribute {
	public int Version { get; }

	public StageVersionAttribute(int version) {
		// The version is read by GetTargetVersion, and 1 is the same as leaving the attribute off.
		if(version < 1) {
			throw new ArgumentOutOfRangeException(nameof(version), "Stage versions start at 1.");
		}
		Version = version;
	}
}
}
