using UnityEngine;

/// <summary>
/// Handles animation events for listeners with animators.
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(Animator))]
public class AnimationEventNotifier : MonoBehaviour
{
    #region Fields
    
    /// <summary>
    /// Instance event notification handler.
    /// </summary>
    /// <param name="animationEvent">The animation event being raised</param>
    public delegate void InstanceEventNotificationHandler(
        AnimationEvent animationEvent);
    
    /// <summary>
    /// Static event notification handler.
    /// </summary>
    /// <param name="animationEvent">The animation event being raised</param>
    /// <param name="animator">The animator the animation event occurs on</param>
    public delegate void StaticEventNotificationHandler(
        AnimationEvent animationEvent,
        Animator animator
    );
    
    /// <summary>
    /// One shared handler that receives the events of every instance, along with that instance's
    /// animator.
    /// </summary>
    public static StaticEventNotificationHandler OnStaticEventNotify;
    public InstanceEventNotificationHandler OnEventNotify;
    
    private bool _foundAnimator = false;
    #endregion
    
    #region Properties
    
    public Animator Animator { get; private set; }
    
    #endregion

    #region Methods
    
    /// <summary>
    /// Method automatically is invoked by animation events.
    /// </summary>
    public void OnAnimationEvent(AnimationEvent animationEvent)
    {
      OnEventNotify?.Invoke(animationEvent);

      if (OnStaticEventNotify != default)
      {
        // The animator is looked up only once a static listener exists, and the result is cached
        // for later events.
        if (!_foundAnimator)
        {
          Animator = GetComponent<Animator>();
          _foundAnimator = true;
        }

        OnStaticEventNotify(animationEvent, Animator);
      }
    }
    
    #endregion
}
