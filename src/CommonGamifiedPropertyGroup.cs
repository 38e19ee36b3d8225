/*
 * Base property group for gamified stages, adding a required game scene name and an
 * unload-on-finish flag that defaults to true.
 */
using BGC.Parameters;

public abstract class CommonGamifiedPropertyGroup : CommonPropertyGroup, IGamifiedPropertyGroup
{
    public abstract string GameSceneName { get; }
    
    public virtual bool UnloadGameSceneOnFinish { get; set; } = true;
}
