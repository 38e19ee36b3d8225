/*
 * Defines a titled base option type and an abstract collection of such options, from which
 * GetFirstOfType picks the first option of a requested subtype.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;

[PropertyGroupTitle("Gamified Option")]
public class GamifiedOptionBase : CommonPropertyGroup
{
    [PropertyGroupItemTitle("ItemTitle")]
    public string ItemTitle { get; set; }
}

[PropertyGroupTitle("Options Collection")]
[PropertyChoiceTitle("Default")]
public abstract class GameOptionCollectionBase : CommonPropertyGroup
{
    public abstract List<GamifiedOptionBase> GamifiedOptions { get; set; }
    
    public T GetFirstOfType<T>() where T : GamifiedOptionBase
    {
        // Returns null when no option of type T is present; OfType throws if the list itself is
        // null.
        return GamifiedOptions.OfType<T>().FirstOrDefault();
    }
}
