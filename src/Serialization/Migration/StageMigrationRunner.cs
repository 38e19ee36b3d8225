using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BGC.Parameters;
using LightJson;
using Stimuli;
using UnityEngine;

namespace Serialization.Migration {

/// <summary>
/// Runs per-stage migrations at battery load time, before the battery data is deserialized, so stages
/// saved at older versions are rewritten as they're being loaded.
/// </summary>
public static class StageMigrationRunner {
	/// <summary>
	/// JSON property name on each serialized stage holding the version the file was authored at. Infinitely simpler 
	/// to do it this way than requiring it be a type field - even more so since BGC completely pretends interfaces 
	/// don't exist in property groups.
	/// </summary>
	public const string StageVersionKey = "StageVersion";

	/// <summary>
	/// Migration plan for a single stage type: the version a type currently
	/// targets and the migration methods it declares for getting from N-1 to N.
	/// Cached because it is pure static metadata, which is basically worthless
	/// since this works once.
	/// </summary>
	readonly struct StageMigrationPlan {
		public int TargetVersion { get; }
		public IReadOnlyDictionary<int, MethodInfo> Migrations { get; }
		
		public StageMigrationPlan(int targetVersion, IReadOnlyDictionary<int, MethodInfo> migrations) {
			TargetVersion = targetVersion;
			Migrations = migrations;
		}
	}
	private static readonly Dictionary<Type, StageMigrationPlan> _planCache = new Dictionary<Type, StageMigrationPlan>();
	
	/// <summary>
	/// Run all applicable stage migrations on the battery JSON. Walks every
	/// entry in "Stages", looks up the corresponding type, and applies any
	/// migrations whose ToVersion is greater than the stage's persisted version
	/// (defaulting to version 1 for stages that don't stamp one). Missing
	/// migrations do nothing.
	/// 
	/// Returns true if any stage was modified, false otherwise.
	/// </summary>
	public static bool RunStageMigrations(JsonObject batteryData) {
		// A missing or non-array "Stages" value is treated as having nothing to migrate.
		if(batteryData == null || !batteryData.ContainsKey("Stages")) {
			return false;
		}

		JsonValue stagesValue = batteryData["Stages"];
		if(!stagesValue.IsJsonArray) {
			return false;
		}

		bool anythingMigrated = false;
		// Stages are rewritten in place inside batteryData, so the caller deserializes the mutated
		// JSON.
		foreach(JsonValue stageValue in stagesValue.AsJsonArray) {
			if(!stageValue.IsJsonObject) {
				continue;
			}

			if(MigrateStage(stageValue.AsJsonObject)) {
				anythingMigrated = true;
			}
		}

		return anythingMigrated;
	}
	
	/// <summary>
	/// Stamps each serialized stage with the version its stage type currently targets.
	/// </summary>
	public static void StampStageVersionsForSave(JsonObject batteryData, IList<BatteryStageInfo> stages) {
		if(batteryData == null || stages == null) {
			return;
		}
		if(!batteryData.ContainsKey("Stages")) {
			return;
		}
		if(!batteryData["Stages"].IsJsonArray) {
			return;
		}

		JsonArray stagesValue = batteryData["Stages"].AsJsonArray;
		// Pairs JSON stages with typed stages by index. If the lengths differ, the extra entries
		// on either side are left unstamped.
		int count = Math.Min(stagesValue.Count, stages.Count);
		for(int i = 0; i < count; i++) {
			if(!stagesValue[i].IsJsonObject || stages[i] == null) {
				continue;
			}
			int targetVersion = GetTargetVersion(stages[i].GetType());
			WriteVersionStamp(stagesValue[i].AsJsonObject, targetVersion);
		}
	}

	static bool MigrateStage(JsonObject stage) {
		if(!stage.ContainsKey("Type")) {
			return false;
		}
		string typeName = stage["Type"].AsString;
		Type stageType = LookupStageType(typeName);
		if(stageType == null) {
			return false;
		}

		var plan = GetOrBuildPlan(stageType);
		// A type with no StageVersion attribute and no migrations is skipped without touching its
		// stamp.
		if(plan.TargetVersion <= 1 && plan.Migrations.Count == 0) {
			return false;
		}

		// An unstamped stage counts as version 1, because version 1 is never written.
		int persistedVersion = stage.ContainsKey(StageVersionKey) ? stage[StageVersionKey].AsInteger : 1;
		if(persistedVersion >= plan.TargetVersion) {
			// A stage at or above the target keeps its own version. A file saved by a newer build
			// is not downgraded here.
			WriteVersionStamp(stage, persistedVersion);
			return false;
		}

		bool anyApplied = false;
		while(persistedVersion < plan.TargetVersion) {
			int stepVersion = persistedVersion + 1;
			// Migrations run strictly one step at a time, N-1 to N. A gap stops the chain, and the
			// stage keeps the last version that was reached.
			if(!plan.Migrations.TryGetValue(stepVersion, out var method)) {
				Debug.LogError(
					$"Missing stage migration for {stageType.FullName} to version {stepVersion}. " +
					$"Target version is {plan.TargetVersion}."
				);
				break;
			}

			try {
				// A migration that throws may already have changed the stage partway. The stamp
				// stays at the previous version.
				method.Invoke(null, new object[] { stage });
			} catch(Exception e) {
				Debug.LogError($"Stage migration {stageType.FullName} v{persistedVersion}->v{stepVersion} threw: {e}");
				break;
			}

			persistedVersion = stepVersion;
			anyApplied = true;
		}

		// Stamps the version actually reached, so a later load can retry the steps that remained.
		WriteVersionStamp(stage, persistedVersion);
		return anyApplied;
	}

	/// <summary>
	/// Ensures version 1 (the free version which never existed) isn't stamped into the JSON.
	/// Also allows for downgrades
	/// </summary>
	static void WriteVersionStamp(JsonObject stage, int version) {
		// Version 1 or lower removes the key rather than writing it, so unstamped and v1 stages
		// serialize identically.
		if(version > 1) {
			stage[StageVersionKey] = (double)version;
		} else {
			if(stage.ContainsKey(StageVersionKey)) {
				stage.Remove(StageVersionKey);
			}
		}
	}

	static int GetTargetVersion(Type stageType) {
		var attr = stageType.GetCustomAttribute<StageVersionAttribute>();
		return attr?.Version ?? 1;
	}

	/// <summary>
	/// The cache is unsynchronized, so it assumes loading happens on a single thread.
	/// </summary>
	static StageMigrationPlan GetOrBuildPlan(Type stageType) {
		if(_planCache.TryGetValue(stageType, out var cachedPlan)) {
			return cachedPlan;
		}

		int targetVersion = GetTargetVersion(stageType);
		var migrations = new Dictionary<int, MethodInfo>();
		var methods = stageType.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		foreach(MethodInfo method in methods) {
			StageMigrationAttribute attr = method.GetCustomAttribute<StageMigrationAttribute>();
			if(attr == null) {
				continue;
			}

			var parameters = method.GetParameters();
			// Only the parameter list is checked. Return type and side effects are not enforced.
			if(parameters.Length != 1 || parameters[0].ParameterType != typeof(JsonObject)) {
				Debug.LogError(
					$"[StageMigration]-tagged method {stageType.FullName}.{method.Name} must take a single JsonObject argument; ignoring."
				);
				continue;
			}

			// Which of two duplicates wins depends on the order reflection returns the methods in.
			if(migrations.ContainsKey(attr.ToVersion)) {
				Debug.LogError(
					$"Duplicate stage migration for {stageType.FullName} toVersion={attr.ToVersion}; ignoring {method.Name}."
				);
				continue;
			}

			migrations[attr.ToVersion] = method;
		}

		var plan = new StageMigrationPlan(targetVersion, migrations);
		_planCache[stageType] = plan;
		return plan;
	}

	static Dictionary<string, Type> _stageTypeCache;

	/// <summary>
	/// Keys are the selection serialization names of the types allowed in BatteryInfo.Stages. An
	/// unknown "Type" returns null, and that stage is left unmigrated.
	/// </summary>
	static Type LookupStageType(string typeName) {
		if(_stageTypeCache == null) {
			BuildStageTypeCache();
		}

		return _stageTypeCache.TryGetValue(typeName, out Type type) ? type : null;
	}

	static void BuildStageTypeCache() {
		var stagesProperty = typeof(BatteryInfo).GetProperty(nameof(BatteryInfo.Stages));
		var dict = new Dictionary<string, Type>();
		if(stagesProperty != null) {
			foreach(Type type in stagesProperty.GetListAdditionTypes()) {
				string name = type.GetSelectionSerializationName();
				if(!string.IsNullOrEmpty(name)) {
					dict[name] = type;
				}
			}
		}
		_stageTypeCache = dict;
	}
}
}
