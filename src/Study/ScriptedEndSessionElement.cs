/*
 * Closes a session by running the end script's "Run" function to get a lockout length in minutes,
 * using the stored fallback when that call throws, and setting the lockout release to now plus
 * that length. It then clears logs and moves ProtocolManager to the next session with element
 * index zero and no session in progress. It also records the session's time span and has the
 * scene's MenuManager lock down with the instruction message. On load, "ShowQuitButton" is
 * optional.
 */
using BGC.Scripting;
using BGC.Study;
using LightJson;
using Serialization;
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Study
{
    public class ScriptedEndSessionElement : SessionElement
    {
        private readonly string message;
        private readonly string endScript;
        private readonly int fallbackLockoutMinutes;
        private readonly bool showQuitButton;

        public override string ElementType => SerializationManager.ToSerializationString(SessionElementType.ScriptedEnd);

        public ScriptedEndSessionElement(string message, string endScript, int fallbackLockoutMinutes,
            bool showQuitButton = false)
        {
            this.message = message;
            this.endScript = endScript;
            this.fallbackLockoutMinutes = fallbackLockoutMinutes;
            this.showQuitButton = showQuitButton;

            var sig = new FunctionSignature("Run", typeof(int));
            ScriptParser.LexAndParseScript(endScript, sig);
        }

        public ScriptedEndSessionElement(JsonObject element) : base(element)
        {
            message = element["Instructions"];
            endScript = element["EndScript"];
            fallbackLockoutMinutes = (int)element["FallbackLockout"];
            
            showQuitButton = element.ContainsKey("ShowQuitButton") && element["ShowQuitButton"];
        }

        protected override void _PopulateJSONObject(JsonObject jsonObject)
        {
            jsonObject.Add("Instructions", message);
            jsonObject.Add("EndScript", endScript);
            jsonObject.Add("FallbackLockout", fallbackLockoutMinutes);
            jsonObject.Add("ShowQuitButton", showQuitButton);
        }

        public override Task ExecuteElement(bool resuming)
        {
            // Parsing sits outside the try, so only failures while running "Run" fall back to the
            // stored minutes.
            var script = ScriptParser.LexAndParseScript(endScript, new FunctionSignature("Run", typeof(int)));

            int lockout;
            try
            {
                // A new global context on each call means no script state carries over between
                // executions.
                lockout = script.ExecuteFunction<int>("Run", new ScriptRuntimeContext(new GlobalRuntimeContext(), script));
            }
            catch (ScriptRuntimeException e)
            {
                lockout = fallbackLockoutMinutes;
                Debug.LogError($"Runtime Error: \"Run\" failed with error: {e.Message}.");
            }
            catch (Exception e)
            {
                lockout = fallbackLockoutMinutes;
                Debug.LogError($"Error: \"Run\" failed with error: {e.Message}.");
            }

            // TimeSpan normalizes the minutes, so a result of 90 gives a release 1 hour 30 minutes
            // after now.
            BGCScience.LegacyLockoutRelease = DateTime.Now + new TimeSpan(0, lockout, 0);

            LogManager.ClearAllLogs();

            ProtocolManager.SessionNumber++;
            ProtocolManager.ElementNumber = 0;
            ProtocolManager.SessionInProgress = false;
            
            // The span runs from the sequence start time to now and is tagged with the current
            // session id.
            ProtocolManager.AddSequenceTime(new SequenceTime(SequenceType.session, ProtocolManager.currentSession.id, ProtocolManager.CurrentSequenceStartTime, DateTime.Now));

            var menuMger = GameObject.FindObjectOfType<MenuManager>();
            menuMger.InitiateLockdown(message, showQuitButton);

            // All work above runs synchronously, so the returned task is already finished.
            return Task.CompletedTask;
        }
    }
}
