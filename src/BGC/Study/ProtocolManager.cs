using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BGC.IO;
using BGC.Users;
using LightJson;
using UnityEngine;

namespace BGC.Study;

/// <summary>
/// The study protocol the logged-in participant follows: its sessions, elements and tracks.
/// A protocol set is the file &lt;data&gt;/Protocols/&lt;set&gt;.json (version 3, older files are
/// migrated on load):
/// "Protocols": { key: { "Sequence": [ { "Type": "Session" or "Lockout", "Id": n } ] } },
/// "Sessions": [ { "Id", "Elements": [session element ids] } ], "SessionElements": [ { "Id", "Type", ... } ],
/// "Lockouts": [ { "Id", "Elements": [lockout element ids] } ] and "LockoutElements": [ { "Id", "Type", "Time" or "Password" } ].
/// Each protocol key is a track; a parallel protocol has several, chosen in the track hub. The
/// progress of each track is kept in the user's data under <see cref="ProgressKey"/>, by key.
/// </summary>
public static partial class ProtocolManager
{
    public const string ProgressKey = "ProtocolProgress";
    private const string LegacyLockoutKey = "LegacyLockout";
    private const int LegacyLockoutId = -1;

    /// <summary>
    /// Brings a protocol file's JSON to the current version.
    /// </summary>
    public delegate void ProtocolMigration(ref JsonObject protocols);

    private static Action sessionElementCleanup;
    private static Action<bool> cleanUpSessionElement;
    private static Func<JsonObject, SessionElement> parseSessionElement;
    private static ProtocolMigration migrateProtocols;
    private static Func<DateTime?> consumeLegacyLockoutExpiration;

    private static readonly Dictionary<int, SessionElement> sessionElements = new Dictionary<int, SessionElement>();
    private static ProtocolTrack activeTrack;

    /// <summary>
    /// Whether the current protocol runs its sessions as parallel tracks from the track hub;
    /// false while no protocol is loaded.
    /// </summary>
    public static bool IsParallelProtocol { get; private set; }

    /// <summary>
    /// The scene of the track hub that parallel protocols return to.
    /// </summary>
    public static string TrackHubSceneName => "TrackHubScene";

    /// <summary>
    /// The loaded tracks by protocol key.
    /// </summary>
    public static Dictionary<string, ProtocolTrack> Tracks { get; } = new Dictionary<string, ProtocolTrack>();

    /// <summary>
    /// The active track's protocol; null when no track is active.
    /// </summary>
    public static Protocol currentProtocol => activeTrack?.CurrentProtocol;

    /// <summary>
    /// The session at or after the active track's position, as last checked; null past the last.
    /// </summary>
    public static Session currentSession { get; private set; }

    /// <summary>
    /// The lockout the active track is at, as last checked; null when none is in the way.
    /// </summary>
    public static Lockout currentLockout { get; private set; }

    /// <summary>
    /// Whether the participant's session was still in progress when their protocol was loaded,
    /// as after the app was closed mid-session.
    /// </summary>
    public static bool WasForceCloseInterrupted { get; set; }

    public static int SequenceIndex => activeTrack?.SequenceIndex ?? 0;

    public static int ElementNumber
    {
        get => activeTrack?.ElementNumber ?? 0;
        set => Track.ElementNumber = value;
    }

    /// <summary>
    /// The zero-based current session. Setting it moves to the entry after the session before it,
    /// so a lockout between the two still holds.
    /// </summary>
    public static int SessionNumber
    {
        get => activeTrack?.SessionNumber ?? 0;
        set
        {
            int previous = value > 0 ? GetSequenceIndexForSession(value - 1) : -1;
            Track.SequenceIndex = value <= 0 ? 0 : previous < 0 ? currentProtocol.sequences.Count : previous + 1;
        }
    }

    public static bool SessionInProgress
    {
        get => activeTrack != null && activeTrack.progress["InProgress"].AsBoolean;
        set => Track.progress["InProgress"] = value;
    }

    /// <summary>
    /// The index in <see cref="currentSession"/> of the element to run next; -1 when it has none.
    /// </summary>
    public static int nextSessionElementIndex
    {
        get => currentSession != null && ElementNumber < currentSession.sessionElements.Count ? ElementNumber : -1;
        set => ElementNumber = value;
    }

    /// <summary>
    /// When the active track's current session began.
    /// </summary>
    public static DateTime CurrentSequenceStartTime => activeTrack?.progress["SequenceStart"].AsDateTime ?? DateTime.Now;

    /// <summary>
    /// When the active track's earlier sessions ran, in order.
    /// </summary>
    public static IReadOnlyList<SequenceTime> SequenceTimes =>
        (activeTrack?.progress["SequenceTimes"].AsJsonArray ?? new JsonArray()).Select(t => new SequenceTime(
            Enum.Parse<SequenceType>(t["Type"].AsString), t["Id"].AsInteger,
            t["Start"].AsDateTime ?? default, t["End"].AsDateTime ?? default)).ToList();

    private static ProtocolTrack Track => activeTrack ?? throw new InvalidOperationException("No protocol track is active.");

    /// <summary>
    /// Sets the app's own handling: cleanup after an element, cleanup before one (told whether it
    /// resumes), parsing of an element's JSON, migration of a protocol file, and the lockout
    /// expiration left by older versions.
    /// </summary>
    public static void RegisterSpecializers(Action sessionElementCleanup, Action<bool> cleanUpSessionElement,
        Func<JsonObject, SessionElement> parseSessionElement, ProtocolMigration migrateProtocols,
        Func<DateTime?> consumeLegacyLockoutExpiration)
    {
        ProtocolManager.sessionElementCleanup = sessionElementCleanup;
        ProtocolManager.cleanUpSessionElement = cleanUpSessionElement;
        ProtocolManager.parseSessionElement = parseSessionElement;
        ProtocolManager.migrateProtocols = migrateProtocols;
        ProtocolManager.consumeLegacyLockoutExpiration = consumeLegacyLockoutExpiration;
    }

    /// <summary>
    /// Loads the protocol set as the one track <paramref name="protocolKey"/>, leaving the user's
    /// progress alone: Uninitialized when the file cannot be loaded, InvalidProtocol without the key.
    /// </summary>
    public static ProtocolStatus PrepareProtocol(string protocolSet, string protocolKey)
    {
        HardClearAll();
        Dictionary<string, Protocol> protocols = LoadProtocols(protocolSet);
        if (protocols == null)
        {
            return ProtocolStatus.Uninitialized;
        }
        if (protocolKey == null || !protocols.TryGetValue(protocolKey, out Protocol protocol))
        {
            return ProtocolStatus.InvalidProtocol;
        }
        activeTrack = Tracks[protocolKey] = new ProtocolTrack(protocolKey, protocol);
        return ProtocolStatus.ReadyToExecute;
    }

    /// <summary>
    /// Loads the protocol set as one track per key, none active, leaving the user's progress alone.
    /// </summary>
    public static ProtocolStatus PrepareParallelProtocols(string protocolSet, IEnumerable<string> protocolKeys)
    {
        HardClearAll();
        Dictionary<string, Protocol> protocols = LoadProtocols(protocolSet);
        if (protocols == null)
        {
            return ProtocolStatus.Uninitialized;
        }
        IsParallelProtocol = true;
        foreach (string key in protocolKeys)
        {
            Tracks[key] = new ProtocolTrack(key, protocols.GetValueOrDefault(key));
        }
        return ProtocolStatus.ReadyToExecute;
    }

    /// <summary>
    /// Loads the protocol with the logged-in user's progress in it and checks where they stand.
    /// A <paramref name="sequenceIndex"/> of 0 or more first moves them to that entry and element.
    /// </summary>
    public static ProtocolStatus TryUpdateProtocol(string protocolSet, string protocolKey, int sequenceIndex, int elementNumber)
    {
        ProtocolStatus status = PrepareProtocol(protocolSet, protocolKey);
        if (status != ProtocolStatus.ReadyToExecute)
        {
            return status;
        }
        LoadProgress();
        if (sequenceIndex >= 0)
        {
            activeTrack.SequenceIndex = sequenceIndex;
            activeTrack.ElementNumber = elementNumber;
        }
        WasForceCloseInterrupted = SessionInProgress;
        return CheckSequenceStatus();
    }

    /// <summary>
    /// Loads the parallel protocol with the logged-in user's progress and checks every track.
    /// </summary>
    public static ProtocolStatus TryUpdateParallelProtocols(string protocolSet, IEnumerable<string> protocolKeys)
    {
        ProtocolStatus status = PrepareParallelProtocols(protocolSet, protocolKeys);
        if (status != ProtocolStatus.ReadyToExecute)
        {
            return status;
        }
        LoadProgress();
        foreach (ProtocolTrack track in Tracks.Values)
        {
            activeTrack = track;
            CheckSequenceStatus();
        }
        ClearActiveTrack();
        return status;
    }

    public static void SetActiveTrack(string trackKey)
    {
        ClearActiveTrack();
        activeTrack = Tracks.GetValueOrDefault(trackKey);
    }

    public static void ClearActiveTrack()
    {
        activeTrack = null;
        currentSession = null;
        currentLockout = null;
    }

    /// <summary>
    /// Makes session <paramref name="sessionNumber"/> the current one at the given element; the
    /// position moves to it only when it is another session than the current one.
    /// </summary>
    public static void SetSession(int sessionNumber, int elementNumber)
    {
        if (currentProtocol == null)
        {
            return;
        }
        int index = GetSequenceIndexForSession(sessionNumber);
        if (index >= 0 && sessionNumber != SessionNumber)
        {
            activeTrack.SequenceIndex = index;
            currentLockout = null;
        }
        activeTrack.ElementNumber = elementNumber;
        currentSession = index >= 0 ? currentProtocol.sequences[index].Session : null;
    }

    /// <summary>
    /// The sequence entry of the zero-based session; -1 when the protocol has no such session.
    /// </summary>
    public static int GetSequenceIndexForSession(int sessionNumber)
    {
        List<SequenceElement> sequences = currentProtocol?.sequences ?? new List<SequenceElement>();
        for (int i = 0, sessions = 0; i < sequences.Count; i++)
        {
            if (sequences[i].type == SequenceType.Session && sessions++ == sessionNumber)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Where the active track stands; it moves past lockouts that no longer hold. Sets
    /// <see cref="currentSession"/> and <see cref="currentLockout"/>, and saves whether the track
    /// is finished or locked (until when, and whether a bypass password opens it) for the user lists.
    /// </summary>
    public static ProtocolStatus CheckSequenceStatus()
    {
        currentSession = null;
        currentLockout = null;
        Protocol protocol = currentProtocol;
        if (protocol == null)
        {
            return activeTrack == null ? ProtocolStatus.Uninitialized : ProtocolStatus.InvalidProtocol;
        }
        JsonObject progress = activeTrack.progress;
        DateTime? legacyRelease = consumeLegacyLockoutExpiration?.Invoke();
        if (legacyRelease.HasValue)
        {
            progress[LegacyLockoutKey] = legacyRelease;
        }
        while (true)
        {
            int index = activeTrack.SequenceIndex;
            currentSession = protocol.sequences.Skip(index).FirstOrDefault(s => s.type == SequenceType.Session)?.Session;
            progress[ProtocolTrack.FinishedKey] = index >= protocol.sequences.Count;
            progress.Remove(ProtocolTrack.LockoutExpirationKey);
            progress.Remove(ProtocolTrack.LockoutBypassKey);
            if (index >= protocol.sequences.Count)
            {
                currentLockout = null;
                return ProtocolStatus.AllElementsFinished;
            }
            DateTime? legacy = progress[LegacyLockoutKey].AsDateTime;
            currentLockout = legacy.HasValue
                ? new Lockout(LegacyLockoutId, new[] { new LockoutElementID(LegacyLockoutId, new LockoutElement(LegacyLockoutId, legacy.Value)) })
                : protocol.sequences[index].Lockout;
            if (currentLockout == null)
            {
                return ElementNumber < currentSession.sessionElements.Count
                    ? ProtocolStatus.ReadyToExecute
                    : ProtocolStatus.SessionElementLimitExceeded;
            }
            if (currentLockout.CheckStatus() == ProtocolStatus.Locked)
            {
                progress[ProtocolTrack.LockoutExpirationKey] = currentLockout.Max(e => e.Element?.GetLockoutExpiration());
                progress[ProtocolTrack.LockoutBypassKey] = currentLockout.Any(e => !string.IsNullOrEmpty(e.Element?.GetBypassPassword()));
                return ProtocolStatus.Locked;
            }
            Step();
        }
    }

    /// <summary>
    /// Moves the active track to its next sequence entry and checks it. A lockout that still holds
    /// is only passed with <paramref name="skipLockout"/>.
    /// </summary>
    public static void AdvanceSequence(bool skipLockout = false)
    {
        if (currentProtocol == null || (!skipLockout && currentLockout?.CheckStatus() == ProtocolStatus.Locked))
        {
            return;
        }
        Step();
        CheckSequenceStatus();
    }

    /// <summary>
    /// Passes the lockout the active track is at; false when there is none.
    /// </summary>
    public static bool SkipCurrentLockout()
    {
        if (currentLockout == null)
        {
            return false;
        }
        AdvanceSequence(true);
        return true;
    }

    public static void AddSequenceTime(SequenceTime time)
    {
        JsonArray times = Track.progress["SequenceTimes"].AsJsonArray;
        if (times == null)
        {
            Track.progress["SequenceTimes"] = times = new JsonArray();
        }
        times.Add(new JsonObject
        {
            { "Type", time.type == SequenceType.Lockout ? nameof(SequenceType.Lockout) : nameof(SequenceType.Session) },
            { "Id", time.id },
            { "Start", time.start },
            { "End", time.end },
        });
    }

    /// <summary>
    /// Starts the current session's next element, after checking where the active track stands;
    /// any status but ReadyToExecute is returned without running anything. Once the battery the
    /// element started has ended, the session's following element runs, until an element closes
    /// the session. A session whose elements have all run is closed: FinishedSequence.
    /// </summary>
    public static async Task<ProtocolStatus> ExecuteNextElement(bool resuming = false)
    {
        ProtocolStatus status = CheckSequenceStatus();
        if (status == ProtocolStatus.SessionElementLimitExceeded)
        {
            AdvanceSequence(true);
            PlayerData.Save();
            return ProtocolStatus.FinishedSequence;
        }
        if (status != ProtocolStatus.ReadyToExecute)
        {
            return status;
        }
        SessionElement element = currentSession.sessionElements[ElementNumber].Element;
        if (element == null)
        {
            Debug.LogError($"Session {currentSession.id} names session element {currentSession.sessionElements[ElementNumber].id}, which is not loaded; it is skipped.");
            ElementNumber++;
            return await ExecuteNextElement(resuming);
        }
        if (!SessionInProgress)
        {
            SessionInProgress = true;
            activeTrack.progress["SequenceStart"] = DateTime.Now;
        }
        cleanUpSessionElement?.Invoke(resuming);
        PlayerData.Save();
        await element.ExecuteElement(resuming);
        ContinueAfterElement(element);
        return ProtocolStatus.ReadyToExecute;
    }

    /// <summary>
    /// Waits for the battery the element started to end, then runs the session's next element,
    /// unless the element closed the session or another track became active.
    /// </summary>
    private static async void ContinueAfterElement(SessionElement element)
    {
        ProtocolTrack track = activeTrack;
        while (BatteryManager.IsRunningBattery)
        {
            await Task.Yield();
        }
        element.CleanupElement();
        sessionElementCleanup?.Invoke();
        if (track == activeTrack && SessionInProgress)
        {
            ElementNumber++;
            PlayerData.Save();
            await ExecuteNextElement(false);
            return;
        }
        PlayerData.Save();
    }

    /// <summary>
    /// Forgets the loaded protocol, its tracks and elements.
    /// </summary>
    public static void HardClearAll()
    {
        ClearActiveTrack();
        Tracks.Clear();
        sessionElements.Clear();
        IsParallelProtocol = false;
        WasForceCloseInterrupted = false;
    }

    /// <summary>
    /// Deletes the protocol file of the user, named after them.
    /// </summary>
    public static void DeleteProtocol(string userName)
    {
        string path = PathForProtocol(userName);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public static SessionElement GetSessionElement(int id)
    {
        return sessionElements.GetValueOrDefault(id);
    }

    /// <summary>
    /// Registers the element under <paramref name="id"/>, or under the next free id; returns the id.
    /// </summary>
    internal static int RegisterSessionElement(SessionElement element, int? id)
    {
        int elementId = id ?? (sessionElements.Count == 0 ? 1 : sessionElements.Keys.Max() + 1);
        sessionElements[elementId] = element;
        return elementId;
    }

    /// <summary>
    /// How the active track's participant answered a lockout element: null, "Acknowledged" or "Cleared".
    /// </summary>
    internal static string GetLockoutState(int lockoutElementId)
    {
        return activeTrack?.progress["LockoutState"].AsJsonObject?[lockoutElementId.ToString()].AsString;
    }

    internal static void SetLockoutState(int lockoutElementId, string state)
    {
        JsonObject states = Track.progress["LockoutState"].AsJsonObject ?? new JsonObject();
        states[lockoutElementId.ToString()] = state;
        Track.progress["LockoutState"] = states;
    }

    /// <summary>
    /// Passes the entry the active track is at: a session is recorded in the sequence times, and
    /// the lockout left by older versions is dropped instead of moving on.
    /// </summary>
    private static void Step()
    {
        if (currentLockout?.id == LegacyLockoutId)
        {
            activeTrack.progress.Remove(LegacyLockoutKey);
            return;
        }
        int index = activeTrack.SequenceIndex;
        if (index >= currentProtocol.sequences.Count)
        {
            return;
        }
        SequenceElement entry = currentProtocol.sequences[index];
        if (entry.type == SequenceType.Session)
        {
            AddSequenceTime(new SequenceTime(SequenceType.Session, entry.id, CurrentSequenceStartTime, DateTime.Now));
        }
        activeTrack.SequenceIndex = index + 1;
    }

    /// <summary>
    /// Attaches each loaded track to its progress in the logged-in user's data.
    /// </summary>
    private static void LoadProgress()
    {
        JsonObject all = PlayerData.GetJsonValue(ProgressKey).AsJsonObject ?? new JsonObject();
        PlayerData.SetJsonValue(ProgressKey, all);
        foreach (ProtocolTrack track in Tracks.Values)
        {
            track.progress = all[track.key].AsJsonObject ?? new JsonObject();
            all[track.key] = track.progress;
        }
    }

    private static string PathForProtocol(string protocolSet)
    {
        return DataManagement.PathForDataFile("Protocols", protocolSet + ".json");
    }

    /// <summary>
    /// Reads, migrates and parses the protocol set; its session elements become the loaded ones.
    /// Each session entry of a sequence gets its own copy of the session. Null, with an error
    /// logged, when the file is missing or malformed.
    /// </summary>
    private static Dictionary<string, Protocol> LoadProtocols(string protocolSet)
    {
        JsonObject file = null;
        if (string.IsNullOrEmpty(protocolSet) || !FileReader.ReadJsonFile(PathForProtocol(protocolSet), json => file = json,
                fileNotFoundCallback: () => Debug.LogError($"Protocol set {protocolSet} not found.")))
        {
            return null;
        }
        try
        {
            migrateProtocols?.Invoke(ref file);
            sessionElements.Clear();
            foreach (JsonValue element in Entries(file, "SessionElements"))
            {
                parseSessionElement(element.AsJsonObject);
            }
            Dictionary<int, LockoutElement> lockoutElements = Entries(file, "LockoutElements")
                .Select(e => new LockoutElement(e.AsJsonObject)).ToDictionary(e => e.id);
            Dictionary<int, Lockout> lockouts = Entries(file, "Lockouts").ToDictionary(l => l["Id"].AsInteger,
                l => new Lockout(l["Id"].AsInteger, Ids(l).Select(id => new LockoutElementID(id, lockoutElements.GetValueOrDefault(id)))));
            Dictionary<int, JsonValue> sessions = Entries(file, "Sessions").ToDictionary(s => s["Id"].AsInteger);

            var protocols = new Dictionary<string, Protocol>();
            foreach (KeyValuePair<string, JsonValue> protocol in file["Protocols"].AsJsonObject ?? new JsonObject())
            {
                var sequence = new List<SequenceElement>();
                foreach (JsonValue entry in Entries(protocol.Value.AsJsonObject, "Sequence"))
                {
                    int id = entry["Id"].AsInteger;
                    sequence.Add(entry["Type"].AsString == nameof(SequenceType.Lockout)
                        ? new SequenceElement(id, lockouts[id])
                        : new SequenceElement(id, new Session(id, Ids(sessions[id]).Select(e => new SessionElementID(e)).ToList())));
                }
                protocols[protocol.Key] = new Protocol(protocol.Key, sequence);
            }
            return protocols;
        }
        catch (Exception e)
        {
            Debug.LogError($"Protocol set {protocolSet} could not be loaded: {e.Message}");
            return null;
        }
    }

    private static IEnumerable<JsonValue> Entries(JsonObject owner, string key)
    {
        return owner[key].AsJsonArray ?? new JsonArray();
    }

    private static IEnumerable<int> Ids(JsonValue owner)
    {
        return Entries(owner.AsJsonObject, "Elements").Select(id => id.AsInteger);
    }
}
