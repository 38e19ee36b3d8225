/*
 * General timing config with an added float itiDuration.
 */
using TaskPattern;
using NewMuri;
using NewVelveTor;

namespace VelveTor
{
    public class VelveTorTimingConfig : GeneralTaskTimingConfig
    {
        public float itiDuration;
    }
}
