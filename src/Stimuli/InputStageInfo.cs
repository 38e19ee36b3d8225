using System.Collections.Generic;
using BGC.Parameters;
using BGC.Scripting;

namespace Stimuli
{
    /// <summary>
    /// A form that asks the user for values of script variables, one element a field, under a
    /// header and an explanation. The battery also makes one in code for the variables its stages
    /// read but nothing sets.
    /// </summary>
    [PropertyChoiceTitle("Input", "Input")]
    [PropertyChoiceInfo("Asks the user for values of script variables")]
    [StringFieldDisplay("HeaderText", "Header Text", "Input")]
    [MultiLineStringFieldDisplay("BodyText", "Body Text", "")]
    public class InputStageInfo : BatteryStageInfo
    {
        public InputStageInfo()
        {
            this.InitializeProperties();
        }

        public InputStageInfo(string headerText, string bodyText) : this()
        {
            HeaderText = headerText;
            BodyText = bodyText;
        }

        public override string DisplayStageTypeText => "Input";
        public override string DisplayText => HeaderText;
        public override string DisplayName => HeaderText;

        [DisplayInputField("HeaderText")] public string HeaderText { get; set; }
        [DisplayInputField("BodyText")] public string BodyText { get; set; }

        [PropertyGroupList("Elements", true)]
        [AppendAddition(typeof(InputStageElement))]
        public List<InputStageElement> Elements { get; set; }

        /// <summary>
        /// The form sets its elements' variables, so later stages reading them are satisfied.
        /// </summary>
        public override void UpdateStateVarRectifier(InputRectificationContainer rectifier)
        {
            foreach (InputStageElement element in Elements)
            {
                rectifier.AddDeclaration(new KeyInfo(element.Key, element.type), element.Key);
            }
            base.UpdateStateVarRectifier(rectifier);
        }

        /// <summary>
        /// Adds one element for each variable the rectifier found unsatisfied, labelled by its name
        /// and typed as the variable is.
        /// </summary>
        public void HandleUnsatisfiedVariables(InputRectificationContainer rectifier)
        {
            foreach (string key in rectifier.unsatisfiedVariables)
            {
                Elements.Add(new InputStageElement(key, key, rectifier.typeMapping[key].valueType));
            }
        }
    }
}
