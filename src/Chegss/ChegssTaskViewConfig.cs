/*
 * View config for the task view, holding the single flag includeProgess.
 */
using TaskPattern;
using NewMuri.Core;

namespace Chegss
{
    public class ChegssTaskViewConfig : ITaskViewConfig
    {
      public bool includeProgess;
    }
}
