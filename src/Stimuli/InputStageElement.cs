using System;
using System.Collections.Generic;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// One field of an input stage: the script variable it sets, the label shown before it, and
    /// the type of its value. In battery files the type is ValueType: 0 bool, 1 double, 2 int,
    /// 3 string, 4 a comma-separated list of doubles.
    /// </summary>
    [PropertyChoiceTitle("Input Element", "InputStageElement")]
    [StringFieldDisplay("Key", "Variable Key", "")]
    [StringFieldDisplay("LabelText", "Label Text", "")]
    [EnumDropdownDisplay("ValueType", "Value Type", 1)]
    public class InputStageElement : CommonPropertyGroup
    {
        private static readonly Type[] valueTypes = { typeof(bool), typeof(double), typeof(int), typeof(string), typeof(List<double>) };

        public InputStageElement()
        {
        }

        public InputStageElement(string key, string labelText, Type type)
        {
            Key = key;
            LabelText = labelText;
            this.type = type;
        }

        [DisplayInputField("Key")] public string Key { get; set; }
        [DisplayInputField("LabelText")] public string LabelText { get; set; }

        /// <summary>
        /// The place of the value's type in the list above; a type outside it is stored as double.
        /// </summary>
        [DisplayInputField("ValueType")]
        public int ValueType
        {
            get
            {
                int index = Array.IndexOf(valueTypes, type);
                return index < 0 ? 1 : index;
            }
            set => type = valueTypes[value];
        }

        /// <summary>
        /// The type of the variable's value; one set in code may be any type.
        /// </summary>
        public Type type { get; set; }
    }
}
