using UnityEngine.UI;
using TMPro;
using BGC.Audio;
using UnityEngine;
using DG.Tweening;
using System.Net.NetworkInformation;
using CoreSequence;
using MoreMountains.Feedbacks;
using UnityEngine.EventSystems;
using BGC.Utility;
using System.Threading;
using BGC.Extensions;
using BGC.Core;


using CancellationToken = System.Threading.CancellationToken;
using System.Collections.Concurrent;
using BGC.Scripting;
using JalvotiaNew.Environment;
using BGC.Jalvotia.LaunchApp;
using BGC.Datasets;
using Cysharp.Threading.Tasks;
using NewJalvotia.Colours;
using Unity.VisualScripting;
using static BGC.Services.NotificationMessages;
using System.IO.Compression;
using System.Data.Common;
using JalvotiaTask;

using BGC.MUIR.Datasets.V2;
using BGC.MUIR.DataCollectors;


using Debug = BGC.Debug.Debug;
using System.Xml.Schema;
using BGC.DataService;
using NewJalvotia.ViewController.UserManager;

using BGC.MUIR;
using Studies.GoNoGo;




namespace GoNoGo
{
	public class GoNoGoTutorialTaskBuilder : GoNoGoTaskBuilder
	{

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            // The tutorial differs from the scored assessment only in its trial sequence
            // controller, which is scoped to the stage-info context id.
            return new GoNoGoTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<Stimuli.GoNoGoTaskStageInfo>());
        }
  
    }
}
