/*
 * Tutorial variant of the GoNoGo task builder whose only change is the trial sequence controller
 * it supplies. That controller is a tutorial one, created with the service context ID keyed by the
 * stage-info type, the same key the task controller uses.
 */
using UnityEngine.UI;
using TMPro;
using BGC.Audio;
using UnityEngine;
using DG.Tweening;
using System.Net.NetworkInformation;
using CoreSequence;
using UnityEngine.EventSystems;
using BGC.Utility;
using System.Threading;
using BGC.Extensions;


using CancellationToken = System.Threading.CancellationToken;
using System.Collections.Concurrent;
using BGC.Scripting;
using Cysharp.Threading.Tasks;
using System.IO.Compression;
using System.Data.Common;



using System.Xml.Schema;





namespace GoNoGo
{
	public class GoNoGoTutorialTaskBuilder : GoNoGoTaskBuilder
	{

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new GoNoGoTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<Stimuli.GoNoGoTaskStageInfo>());
        }
  
    }
}
