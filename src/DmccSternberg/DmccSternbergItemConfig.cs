/*
 * Per-trial stimulus and response settings that DmccSternbergItemConfigurator overwrites from the
 * current trial and exposes to the views.
 */
using System.Collections.Generic;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergItemConfig
	{
		public List<string> list1;
        public List<string> list2;
        public string probe;
        public string button1Label;
        public string button2Label;
        public DmccSternbergTimingConfig 									    timingConfig;
    }
}
