using System.Collections.Generic;
using SOM.Core;

namespace SOM.MART
{
    /// <summary>
    /// A MART trial: one clip set, and the instruments the player is to tap while it plays
    /// ("targets"; none: let it pass).
    /// </summary>
    public class MARTTaskItemConfig : SomTaskItemConfig
    {
        public List<string> targets;
    }
}
