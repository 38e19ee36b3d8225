// Stand-in for UnityEngine.Animator, AnimationEvent and ParticleSystem (Unity engine): animation and effect components that keep state; nothing moves or is drawn.
namespace UnityEngine
{
    /// <summary>Plays animation state machines; the stand-in has none, so it only exists to be found and enabled.</summary>
    public class Animator : Behaviour
    {
    }

    /// <summary>Data of an event fired by an animation clip at a time.</summary>
    public class AnimationEvent
    {
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public float time { get; set; }
    }

    /// <summary>A particle effect with a play state.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
