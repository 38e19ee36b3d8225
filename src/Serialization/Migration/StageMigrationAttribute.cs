using System;
using System.Collections.Concurrent;
using BGC.Parameters;

namespace Serialization.Migration {
/// <summary>
/// Marks a method on a battery-stage type as a migration that converts a stage
/// serialized at <see cref="ToVersion"/>-1 into version <see cref="ToVersion"/>.
/// 
/// The method must:
///   - be static
///   - take a single LightJson.JsonObject argument (the serialized stage)
///   - return void, mutating the stage in place
///   - be free of any side effects outside of that JSON object
///
/// Migrations are applied at load time before deserialization. A second
/// migration on the same stage type for the same target version is logged and ignored.
/// </summary>
[AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
public sealed class StageMigrationAttribute : Attribute {
	public int ToVersion { get; }

	/// <summary>
	/// Version 1 needs no migration, so the lowest usable target is 2. A migration tagged 3 runs on
	/// stages persisted at version 2.
	/// </summary>
	public StageMigrationAttribute(int toVersion) {
		if(toVersion < 2) {
			throw new ArgumentOutOfRangeException(nameof(toVersion), "Stage migrations target version 2 or higher (version 1 is the implicit baseline).");
		}
		ToVersion = toVersion;
	}
}
}
