/*
 * Defines the XRPsys MNRead stage, which keeps all NewMNRead settings and adds a choice of scotoma
 * properties: none or an XRPsys scotoma. The VR bootstrapper passes that choice into the task
 * config.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.ValueSource;
using BGC.Parameters;
using BGC.Scripting;
using GoNoGo;
using MNRead;
using NewMNRead;
using UnityEngine;

namespace Stimuli
{
    [PropertyChoiceTitle("XRPsys: MNRead", "XRPsysMNRead")]
    [PropertyChoiceInfo("XRPsys MNRead Task")]
    [StringFieldDisplay(nameof(StageLabel), "Stage Label", "MNRead")]
    public class XRPsysMNReadTaskStageInfo : NewMNReadTaskStageInfo
    {
        [AppendSelection(
            typeof(XRPsysNoScotomaProperties),
            typeof(XRPSysScotomaProperties))]
        [PropertyGroupTitle("Scotoma Properties")]
        public IXRPsysScotomaProperties ScotomaProperties { get; set; }
        
    }
}
