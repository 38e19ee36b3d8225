/*
 * One trial: two word lists, a probe, and the expected button index in correct (0 for button1, 1
 * for button2), with timings filled in by DmccSternbergDataSource.
 */
using System.Collections.Generic;

namespace DmccSternberg
{
	public class DmccSternbergDatasetItem
	{
		public		int						correct;
		public		List<string> list1;
        public		List<string> list2;
        public		string probe;
        public      string button1Label;
        public      string button2Label;
        public      float    list1Duration;
        public      float    list2Duration;
        public      float    delay;
        public      float   probeDuration;
        public      float   iti;
	}
}
