/*
 * Per-trial stimulus and response settings that the item configurator refreshes from the current
 * item.
 */
using System.Collections.Generic;

namespace NewDmccSternberg
{
    public class DmccSternbergItemConfig
    {
        public List<string> list1;
        public List<string> list2;
        public string probe;
        public string button1Label;
        public string button2Label;
        public DmccSternbergTimingConfig timingConfig;
    }
}
