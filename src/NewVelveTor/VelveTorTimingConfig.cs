/*
 * VelveTor timing config, with no additions to the base.
 */
using NewMuri;

namespace NewVelveTor
{
    public class VelveTorTimingConfig : BaseSquaredTimingConfig
    {

    }
}
