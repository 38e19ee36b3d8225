using System;
using System.Collections.Generic;
using System.IO;
using BGC.IO;
using BGC.Scripting;
using BGC.Study;
using BGC.Users;
using BGC.Utility;
using LightJson;
using Serialization;
using UnityEngine;

namespace Study
{
	/// <summary>
	/// We implement custom methods to parse and migrate protocols.
	/// This class should be initialized as early as possible in the application lifecycle
	/// </summary>
	public static class CustomProtocolManager
	{
		public static void InitializeProtocolManager()
		{
			// The order of these callbacks must match the parameter order of RegisterSpecializers;
			// the delegates are positional, so swapping two with the same signature would compile
			// but run the wrong one.
			ProtocolManager.RegisterSpecializers(CustomSessionElementCleanup, CleanUpSessionElement, ParseSessionElement, MigrateProtocols, ConsumeLegacyLockoutExpiration);
		}

		/// <summary>
		/// Reads the old global lockout time once and deletes the key only when it parsed as a
		/// date, so a value that is not a date stays stored and later calls return null again.
		/// </summary>
		private static DateTime? ConsumeLegacyLockoutExpiration()
		{
			JsonValue value = PlayerData.GetJsonValue("Lockout");
			DateTime? dt = value.AsDateTime;
			if (dt.HasValue)
			{
				PlayerData.RemoveKey("Lockout");
			}
			return dt;
		}

		private static void CustomSessionElementCleanup()
		{
			// -1 resets the run number for the next element; unlike CleanUpSessionElement this
			// runs unconditionally.
			SettingsMenu.RunNumber = -1;
		}

		private static void CleanUpSessionElement(bool resuming)
		{
			// Task logs are always cleared, even when resuming; only the run number reset depends
			// on resuming.
			LogManager.ClearTaskLogs();
			// if we're resuming, we don't want to reset the menu settings,
			// as the menu settings for the session will have already been overriden by the existing value.
			if (!resuming)
			{
				SettingsMenu.RunNumber = -1;
			}
		}

		/// <summary>
		/// Creates the session element matching the element's Type.
		/// </summary>
		private static SessionElement ParseSessionElement(JsonObject element)
		{
			// An unknown Type string is parsed first, so a type missing from the switch falls to
			// the default branch and yields null instead of throwing.
			SessionElementType type = SerializationManager.ParseSessionElementType((string) element["Type"]);

			switch (type)
			{
				case SessionElementType.Battery:
					return new BatterySessionElement(element);
				case SessionElementType.Script:
					return new ScriptSessionElement(element);
				case SessionElementType.Message:
					return new MessageSessionElement(element);
				case SessionElementType.End:
					return new EndSessionElement(element);
				case SessionElementType.Begin:
					return new BeginSessionElement(element);
				case SessionElementType.ScriptedEnd:
					return new ScriptedEndSessionElement(element);
				case SessionElementType.ScriptedBegin:
					return new ScriptedBeginSessionElement(element);
				case SessionElementType.MatML:
					return new MatMLSessionElement(element);
				default:
					Debug.LogError($"Unexpected SessionElementType: {type}");
					return null;
			}
		}

		public static void MigrateProtocols(ref JsonObject protocols)
		{
			// A file with no Version key counts as version 1; versions 3 and above are returned
			// untouched, so migration runs at most once per file.
			int version = protocols.ContainsKey("Version") ? protocols["Version"].AsInteger : 1;
			if (version >= 3)
			{
				return;
			}

			// Order matters: the two lockout steps insert around "Session" entries of a Sequence,
			// so sessions must be turned into sequences first, and cleanup must run last so it
			// trims the final sequences.
			MigrateSessionsToSequences(ref protocols);
			MigrateLegacySessionLockouts(ref protocols);
			MigrateEndSessionElementLockouts(ref protocols);
			CleanupProtocolSequences(ref protocols);

			// Setting the version before writing makes the saved copy itself read as already
			// migrated.
			protocols["Version"] = 3;

			// The migrated result is also written to lastconverted.json in the Protocols data
			// folder; an IO failure here throws out of the migration after the in-memory object is
			// already changed.
			File.WriteAllText(DataManagement.PathForDataFile("Protocols", "lastconverted.json", true), protocols.ToString(true));
		}

		private static void MigrateSessionsToSequences(ref JsonObject protocols)
		{
			if (!protocols.ContainsKey("Protocols"))
			{
				return;
			}

			JsonValue allProtocolsValue = protocols["Protocols"];
			foreach (KeyValuePair<string, JsonValue> protocolKVP in allProtocolsValue.AsJsonObject)
			{
				// The protocol object is changed in place, so edits here land inside protocols
				// without reassigning the Protocols entry.
				JsonObject protocol = protocolKVP.Value.AsJsonObject;

				// only migrate if there is a Sessions property and no Sequence property
				if (!protocol.ContainsKey("Sessions") || protocol.ContainsKey("Sequence"))
				{
					continue;
				}

				JsonValue sessionsValue = protocol["Sessions"];
				JsonArray sessions = sessionsValue.AsJsonArray;

				JsonArray sequence = new JsonArray();
				// Each session ID becomes one sequence entry in the same order, for example
				// Sessions [4, 7] becomes two Session entries with Id 4 and Id 7.
				foreach (JsonValue sessionIDValue in sessions)
				{
					int sessionID = sessionIDValue.AsInteger;

					sequence.Add(new JsonObject
					{
						{"Type", "Session"},
						{"Id", sessionID},
					});
				}

				protocol.Remove("Sessions");
				protocol.Add("Sequence", sequence);
			}
		}

		/// <summary>
		/// Migrates legacy session lockouts to use the new Lockout system elements.
		/// This converts session-level Password and TimeLockout properties to Lockout system elements.
		/// </summary>
		private static void MigrateLegacySessionLockouts(ref JsonObject protocols)
		{
			// Step 1: Scan sessions for legacy lockout properties in Env container
			// The Env property contains Password and Lockout properties
			// We need to modify the Sessions array in-place to clear the legacy properties
			JsonArray sessions = protocols.ContainsKey("Sessions") 
				? protocols["Sessions"].AsJsonArray 
				: null;
			
			// No sessions means no Env containers to scan, so the method stops before touching
			// LockoutElements or Lockouts.
			if (sessions == null || sessions.Count == 0)
			{
				return;
			}

			// Dictionary to store legacy lockout info: sessionID -> (hasPassword, password, hasTimeLockout, lockoutMinutes)
			Dictionary<int, LegacyLockoutInfo> legacyLockouts = new Dictionary<int, LegacyLockoutInfo>();

			// Iterate sessions to find legacy lockouts in Env container
			foreach (JsonValue sessionValue in sessions)
			{
				JsonObject session = sessionValue.AsJsonObject;
				// A repeated session ID would overwrite the earlier entry in legacyLockouts,
				// keeping only the last session's info.
				int sessionID = session["Id"].AsInteger;
				
				// Check for legacy properties in Env container
				if (session.ContainsKey("Env"))
				{
					JsonObject env = session["Env"].AsJsonObject;
					LegacyLockoutInfo lockoutInfo = new LegacyLockoutInfo();
					
					// Check for Password property in Env
					if (env.ContainsKey("Password"))
					{
						string password = env["Password"].AsString;
						// An empty password is still removed from Env but creates no lockout.
						if (!string.IsNullOrEmpty(password))
						{
							lockoutInfo.password = password;
							lockoutInfo.hasPassword = true;
						}
						// Remove the legacy property
						env.Remove("Password");
					}
					
					// Check for Lockout property in Env
					if (env.ContainsKey("Lockout"))
					{
						int lockoutMinutes = env["Lockout"].AsInteger;
						// Zero or negative minutes are removed but produce no time lockout.
						if (lockoutMinutes > 0)
						{
							lockoutInfo.lockoutMinutes = lockoutMinutes;
							lockoutInfo.hasTimeLockout = true;
						}
						// Remove the legacy property
						env.Remove("Lockout");
					}
					
					// Remove Env if it's now empty (only contained legacy lockout properties)
					if (env.Count == 0)
					{
						// Env is dropped only once it holds nothing else, so other Env settings
						// survive.
						session.Remove("Env");
					}
					
					// Store the lockout info if we found any
					if (lockoutInfo.hasPassword || lockoutInfo.hasTimeLockout)
					{
						legacyLockouts[sessionID] = lockoutInfo;
					}
				}
			}

			// Step 2: Create Lockout system elements for each session with legacy lockouts
			if (legacyLockouts.Count == 0)
			{
				// No legacy lockouts to migrate
				return;
			}

			// Get or create LockoutElements array
			JsonArray lockoutElements = protocols.ContainsKey("LockoutElements") 
				? protocols["LockoutElements"].AsJsonArray 
				: new JsonArray();
			
			// Get or create Lockouts array
			JsonArray lockouts = protocols.ContainsKey("Lockouts")
				? protocols["Lockouts"].AsJsonArray
				: new JsonArray();

			// Find the next available IDs
			int nextElementID = 1;
			// New IDs start one above the highest existing ID, for example existing Ids 2 and 5
			// give 6; gaps are not reused.
			foreach (JsonValue elem in lockoutElements)
			{
				int id = elem["Id"].AsInteger;
				if (id >= nextElementID)
				{
					nextElementID = id + 1;
				}
			}

			int nextLockoutID = 1;
			foreach (JsonValue lockout in lockouts)
			{
				int id = lockout["Id"].AsInteger;
				if (id >= nextLockoutID)
				{
					nextLockoutID = id + 1;
				}
			}

			// Create lockout elements and lockouts for each session with legacy lockouts
			Dictionary<int, int> sessionToLockoutID = new Dictionary<int, int>();
			Dictionary<int, int> sessionToTimeLockoutID = new Dictionary<int, int>();
			
			// Each password and each time wait get their own element and their own single-element
			// lockout, so one session can consume two IDs of each kind.
			foreach (KeyValuePair<int, LegacyLockoutInfo> kvp in legacyLockouts)
			{
				int sessionID = kvp.Key;
				LegacyLockoutInfo lockoutInfo = kvp.Value;
				
				// Create Password LockoutElement if needed
				if (lockoutInfo.hasPassword)
				{
					JsonObject passwordElement = new JsonObject
					{
						{"Id", nextElementID},
						{"Type", "Password"},
						{"Password", lockoutInfo.password},
					};
					lockoutElements.Add(passwordElement);
					
					// Create Lockout for Password element
					JsonObject passwordLockout = new JsonObject
					{
						{"Id", nextLockoutID},
						{"Elements", new JsonArray { nextElementID }}
					};
					lockouts.Add(passwordLockout);
					
					// Password lockouts go before the session, time lockouts after it, matching
					// the insertion in the sequence loop below.
					sessionToLockoutID[sessionID] = nextLockoutID;
					
					nextElementID++;
					nextLockoutID++;
				}
				
				// Create TimeLockout LockoutElement if needed
				if (lockoutInfo.hasTimeLockout)
				{
					JsonObject timeElement = new JsonObject
					{
						{"Id", nextElementID},
						{"Type", "FixedTime"},
						{"Time", lockoutInfo.lockoutMinutes},
					};
					lockoutElements.Add(timeElement);
					
					// Create Lockout for TimeLockout element
					JsonObject timeLockout = new JsonObject
					{
						{"Id", nextLockoutID},
						{"Elements", new JsonArray { nextElementID }}
					};
					lockouts.Add(timeLockout);
					
					sessionToTimeLockoutID[sessionID] = nextLockoutID;
					
					nextElementID++;
					nextLockoutID++;
				}
			}

			// Step 3: Insert Lockout references in sequences around relevant sessions
			JsonValue protocolsValue = protocols["Protocols"];
			foreach (KeyValuePair<string, JsonValue> protocolKVP in protocolsValue.AsJsonObject)
			{
				JsonObject protocol = protocolKVP.Value.AsJsonObject;
				
				if (!protocol.ContainsKey("Sequence"))
				{
					continue;
				}
				
				JsonValue sequenceValue = protocol["Sequence"];
				JsonArray sequence = sequenceValue.AsJsonArray;
				
				JsonArray newSequence = new JsonArray();
				for (int i = 0; i < sequence.Count; i++)
				{
					JsonValue elementValue = sequence[i];
					
					JsonObject element = elementValue.AsJsonObject;
					
					string elementType = element["Type"].AsString;
					int elementID = element["Id"].AsInteger;
					
					// Every occurrence of a session in every protocol's sequence gets the same
					// lockout IDs, so lockouts are shared, not copied.
					if (elementType == "Session")
					{
						// Insert Password lockout before this session if it has legacy Password lockout
						if (sessionToLockoutID.ContainsKey(elementID))
						{
							newSequence.Add(new JsonObject
							{
								{"Type", "Lockout"},
								{"Id", sessionToLockoutID[elementID]},
							});
						}
						
						// Add the session element
						newSequence.Add(element);
						
						// Insert TimeLockout after this session if it has legacy TimeLockout
						if (sessionToTimeLockoutID.ContainsKey(elementID))
						{
							newSequence.Add(new JsonObject
							{
								{"Type", "Lockout"},
								{"Id", sessionToTimeLockoutID[elementID]},
							});
						}
					}
					else
					{
						newSequence.Add(element);
					}
				}
				
				// The rebuilt array replaces the old one, so entries inserted here are not seen
				// again during this loop.
				protocol["Sequence"] = newSequence;
			}

			// Update protocols with new elements
			protocols["LockoutElements"] = lockoutElements;
			protocols["Lockouts"] = lockouts;
		}

		/// <summary>
		/// Migrates legacy End/Begin session element lockouts (Lockout minutes and Password)
		/// to the new Lockout system elements.
		/// 
		/// The lockouts of all End elements used by a session are combined (longest time, first password)
		/// and inserted after the session in each sequence.
		/// Passwords of Begin elements are inserted before the session.
		/// </summary>
		private static void MigrateEndSessionElementLockouts(ref JsonObject protocols)
		{
			// Both SessionElements and Sessions are needed: element lockouts are only reachable
			// through the sessions that list those elements.
			JsonArray sessionElementsArray = protocols.ContainsKey("SessionElements") 
				? protocols["SessionElements"].AsJsonArray 
				: null;
			
			if (sessionElementsArray == null || sessionElementsArray.Count == 0)
			{
				return;
			}

			JsonArray sessionsArray = protocols.ContainsKey("Sessions") 
				? protocols["Sessions"].AsJsonArray 
				: null;
			
			if (sessionsArray == null || sessionsArray.Count == 0)
			{
				return;
			}

			// Step 1: Scan session elements (both End and Begin) for legacy lockout properties
			// Dictionary: elementID -> EndElementLockoutInfo
			Dictionary<int, EndElementLockoutInfo> endElementLockouts = new Dictionary<int, EndElementLockoutInfo>();
			
			foreach (JsonValue elementValue in sessionElementsArray)
			{
				JsonObject element = elementValue.AsJsonObject;
				
				int elementID = element["Id"].AsInteger;
				string elementType = element["Type"].AsString;
				
				// Check End elements for Lockout (minutes) and Password
				if (elementType == "End")
				{
					int lockoutMinutes = element.ContainsKey("Lockout") 
						? element["Lockout"].AsInteger 
						: 0;
					string password = element.ContainsKey("Password") 
						? element["Password"].AsString 
						: "";
					
					if (lockoutMinutes > 0 || !string.IsNullOrEmpty(password))
					{
						endElementLockouts[elementID] = new EndElementLockoutInfo
						{
							lockoutMinutes = lockoutMinutes,
							password = password
						};
						
						// Clear the legacy properties from the element
						element["Lockout"] = 0;
						element["Password"] = "";
					}
				}
				// Check Begin elements for Password (password lockout)
				else if (elementType == "Begin")
				{
					string password = element.ContainsKey("Password") 
						? element["Password"].AsString 
						: "";
					
					if (!string.IsNullOrEmpty(password))
					{
						endElementLockouts[elementID] = new EndElementLockoutInfo
						{
							lockoutMinutes = 0,
							password = password,
							isBeginElement = true
						};
						
						// Clear the legacy password property
						element["Password"] = "";
					}
				}
			}

			if (endElementLockouts.Count == 0)
			{
				return;
			}

			// Step 2: Collect the lockouts of the elements used by each session
			// End element lockouts are combined per session, Begin element passwords are kept separately
			Dictionary<int, EndElementLockoutInfo> sessionEndLockouts = new Dictionary<int, EndElementLockoutInfo>();
			Dictionary<int, EndElementLockoutInfo> sessionBeginLockouts = new Dictionary<int, EndElementLockoutInfo>();
			
			foreach (JsonValue sessionValue in sessionsArray)
			{
				JsonObject session = sessionValue.AsJsonObject;
				int sessionID = session["Id"].AsInteger;
				JsonArray elementArray = session["Elements"].AsJsonArray;
				
				foreach (JsonValue elementIDValue in elementArray)
				{
					int elementID = elementIDValue.AsInteger;
					
					if (endElementLockouts.ContainsKey(elementID))
					{
						EndElementLockoutInfo lockoutInfo = endElementLockouts[elementID];
						
						// Begin passwords are kept apart from End lockouts because they go before
						// the session, not after it.
						if (lockoutInfo.isBeginElement)
						{
							// Keep the first Begin element password of the session
							if (!sessionBeginLockouts.ContainsKey(sessionID))
							{
								sessionBeginLockouts[sessionID] = lockoutInfo;
							}
						}
						else if (sessionEndLockouts.ContainsKey(sessionID))
						{
							// Combine with the lockouts already found for this session
							EndElementLockoutInfo combinedInfo = sessionEndLockouts[sessionID];
							// Several End elements in one session merge into one entry: the
							// longest wait and the first non-empty password win, for example 10
							// and 30 minutes give one 30-minute lockout.
							combinedInfo.lockoutMinutes = Math.Max(combinedInfo.lockoutMinutes, lockoutInfo.lockoutMinutes);
							if (string.IsNullOrEmpty(combinedInfo.password))
							{
								combinedInfo.password = lockoutInfo.password;
							}
							sessionEndLockouts[sessionID] = combinedInfo;
						}
						else
						{
							sessionEndLockouts[sessionID] = lockoutInfo;
						}
					}
				}
			}
			
			// If no lockouts to create, return
			if (sessionEndLockouts.Count == 0 && sessionBeginLockouts.Count == 0)
			{
				return;
			}

			// Step 3: Get or create LockoutElements and Lockouts arrays
			JsonArray lockoutElements = protocols.ContainsKey("LockoutElements") 
				? protocols["LockoutElements"].AsJsonArray 
				: new JsonArray();
			
			JsonArray lockouts = protocols.ContainsKey("Lockouts")
				? protocols["Lockouts"].AsJsonArray
				: new JsonArray();

			// Find the next available IDs
			int nextElementID = 1;
			foreach (JsonValue elem in lockoutElements)
			{
				int id = elem["Id"].AsInteger;
				if (id >= nextElementID)
				{
					nextElementID = id + 1;
				}
			}

			int nextLockoutID = 1;
			foreach (JsonValue lockout in lockouts)
			{
				int id = lockout["Id"].AsInteger;
				if (id >= nextLockoutID)
				{
					nextLockoutID = id + 1;
				}
			}

			// Step 4: Create LockoutElements and Lockouts for each session
			Dictionary<int, int> sessionToLockoutID = new Dictionary<int, int>();  // For End element passwords
			Dictionary<int, int> beginElementPasswordLockoutID = new Dictionary<int, int>();  // For Begin element passwords
			Dictionary<int, int> sessionToTimeLockoutID = new Dictionary<int, int>();  // For time-based lockouts
			
			// First pass: End element lockouts
			foreach (KeyValuePair<int, EndElementLockoutInfo> kvp in sessionEndLockouts)
			{
				int sessionID = kvp.Key;
				EndElementLockoutInfo lockoutInfo = kvp.Value;
				
				// Time-based lockout (Lockout minutes)
				if (lockoutInfo.lockoutMinutes > 0)
				{
					JsonObject timeElement = new JsonObject
					{
						{"Id", nextElementID},
						{"Type", "FixedTime"},
						{"Time", lockoutInfo.lockoutMinutes},
					};
					lockoutElements.Add(timeElement);
					
					JsonObject timeLockout = new JsonObject
					{
						{"Id", nextLockoutID},
						{"Elements", new JsonArray { nextElementID }}
					};
					lockouts.Add(timeLockout);
					
					sessionToTimeLockoutID[sessionID] = nextLockoutID;
					
					nextElementID++;
					nextLockoutID++;
				}
				
				// Password lockout
				if (!string.IsNullOrEmpty(lockoutInfo.password))
				{
					JsonObject passwordElement = new JsonObject
					{
						{"Id", nextElementID},
						{"Type", "Password"},
						{"Password", lockoutInfo.password},
					};
					lockoutElements.Add(passwordElement);
					
					JsonObject passwordLockout = new JsonObject
					{
						{"Id", nextLockoutID},
						{"Elements", new JsonArray { nextElementID }}
					};
					lockouts.Add(passwordLockout);
					
					sessionToLockoutID[sessionID] = nextLockoutID;
					
					nextElementID++;
					nextLockoutID++;
				}
			}
			
			// Second pass: Begin element passwords
			foreach (KeyValuePair<int, EndElementLockoutInfo> kvp in sessionBeginLockouts)
			{
				int sessionID = kvp.Key;
				EndElementLockoutInfo lockoutInfo = kvp.Value;
				
				// Create new LockoutElement for Begin element password
				if (!string.IsNullOrEmpty(lockoutInfo.password))
				{
					JsonObject passwordElement = new JsonObject
					{
						{"Id", nextElementID},
						{"Type", "Password"},
						{"Password", lockoutInfo.password},
					};
					lockoutElements.Add(passwordElement);
					
					JsonObject passwordLockout = new JsonObject
					{
						{"Id", nextLockoutID},
						{"Elements", new JsonArray { nextElementID }}
					};
					lockouts.Add(passwordLockout);
					
					beginElementPasswordLockoutID[sessionID] = nextLockoutID;
					
					nextElementID++;
					nextLockoutID++;
				}
			}

			// Step 5: Insert Lockout references in sequences
			JsonValue protocolsValue = protocols["Protocols"];
			foreach (KeyValuePair<string, JsonValue> protocolKVP in protocolsValue.AsJsonObject)
			{
				JsonObject protocol = protocolKVP.Value.AsJsonObject;
				
				if (!protocol.ContainsKey("Sequence"))
				{
					continue;
				}
				
				JsonValue sequenceValue = protocol["Sequence"];
				JsonArray sequence = sequenceValue.AsJsonArray;
				
				JsonArray newSequence = new JsonArray();
				for (int i = 0; i < sequence.Count; i++)
				{
					JsonValue elementValue = sequence[i];
					
					JsonObject element = elementValue.AsJsonObject;
					
					string elementType = element["Type"].AsString;
					int elementID = element["Id"].AsInteger;
					
					if (elementType == "Session")
					{
						// Insert Begin element's password lockout before the session
						if (beginElementPasswordLockoutID.ContainsKey(elementID))
						{
							newSequence.Add(new JsonObject
							{
								{"Type", "Lockout"},
								{"Id", beginElementPasswordLockoutID[elementID]},
							});
						}
						
						// Add the session element
						newSequence.Add(element);
						
						// Insert time-based lockout after the session
						if (sessionToTimeLockoutID.ContainsKey(elementID))
						{
							newSequence.Add(new JsonObject
							{
								{"Type", "Lockout"},
								{"Id", sessionToTimeLockoutID[elementID]},
							});
						}
						
						// Insert End element password lockout after the session
						if (sessionToLockoutID.ContainsKey(elementID))
						{
							newSequence.Add(new JsonObject
							{
								{"Type", "Lockout"},
								{"Id", sessionToLockoutID[elementID]},
							});
						}
					}
					else
					{
						newSequence.Add(element);
					}
				}
				
				protocol["Sequence"] = newSequence;
			}

			// Update protocols with new lockout elements
			protocols["LockoutElements"] = lockoutElements;
			protocols["Lockouts"] = lockouts;
		}

		/// <summary>
		/// Removes any elements after the last element of a sequence that can end it.
		/// </summary>
		private static void CleanupProtocolSequences(ref JsonObject protocols)
		{
			if (!protocols.ContainsKey("Protocols"))
			{
				return;
			}

			JsonValue protocolsValue = protocols["Protocols"];
			foreach (KeyValuePair<string, JsonValue> protocolKVP in protocolsValue.AsJsonObject)
			{
				JsonObject protocol = protocolKVP.Value.AsJsonObject;

				if (!protocol.ContainsKey("Sequence"))
				{
					continue;
				}

				JsonValue sequenceValue = protocol["Sequence"];
				JsonArray sequence = sequenceValue.AsJsonArray;

				// Find the last element in the sequence that can end it
				int lastEndElementIndex = -1;
				// The search runs backward, so the index found is the last element that can be
				// final.
				for (int i = sequence.Count - 1; i >= 0; i--)
				{
					JsonValue elementValue = sequence[i];
					JsonObject element = elementValue.AsJsonObject;
					elementValue = element["Type"];
					string type = elementValue.AsString;
					
					if (ProtocolKeys.SequenceElement.CanTypeBeFinal(type))
					{
						lastEndElementIndex = i;
						break;
					}
				}

				// If we found an end element and it's not the last element, remove everything after it
				if (lastEndElementIndex >= 0 && lastEndElementIndex < sequence.Count - 1)
				{
					JsonArray cleanedSequence = new JsonArray();
					for (int i = 0; i <= lastEndElementIndex; i++)
					{
						cleanedSequence.Add(sequence[i]);
					}

					protocol["Sequence"] = cleanedSequence;
				}
			}
		}

		/// <summary>
		/// Information extracted from a legacy End/Begin SessionElement's Lockout (minutes) and Password during migration.
		/// Used to convert element-level Lockout/Password to Lockout system elements.
		/// </summary>
		private struct EndElementLockoutInfo
		{
			/// <summary>
			/// These sentinel values stand for absence; an EndElementLockoutInfo with both empty is
			/// never stored.
			/// </summary>
			public int lockoutMinutes;  // 0 = no time lockout, > 0 = time lockout in minutes
			public string password;    // empty = no password, non-empty = password lockout
			public bool isBeginElement;
		}

		/// <summary>
		/// Information extracted from a legacy session's Env container during migration.
		/// Used to convert session-level Password/Lockout to Lockout system elements.
		/// </summary>
		private struct LegacyLockoutInfo
		{
			public bool hasPassword;
			public string password;
			public bool hasTimeLockout;
			public int lockoutMinutes;
		}
	}
}
