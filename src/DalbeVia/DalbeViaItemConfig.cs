/*
 * Groups a timing config with arrow sprite lists for the stimulus and two responses.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaItemConfig
    {
        public DalbeViaTimingConfig timingConfig;
        public List<Sprite> stimArrows;
        public List<Sprite> resp1Arrows;
        public List<Sprite> resp2Arrows;
    }
}
