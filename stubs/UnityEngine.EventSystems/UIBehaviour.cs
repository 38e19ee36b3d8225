// Stand-in for UnityEngine.EventSystems.UIBehaviour and BaseRaycaster (Unity UI): the MonoBehaviour base of the
// UI components, with overridable lifecycle methods, and the base of raycasters (kept as state only).
namespace UnityEngine.EventSystems
{
    /// <summary>Base of every UI component; its lifecycle methods are virtual so components can extend them.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        /// <summary>True while the component is enabled on an active object.</summary>
        public virtual bool IsActive() => isActiveAndEnabled;

        public bool IsDestroyed() => this == null;
    }

    /// <summary>Base of the raycasters a canvas or camera carries; the stand-in hit-tests in UiInput instead.</summary>
    public abstract class BaseRaycaster : UIBehaviour
    {
        public virtual Camera eventCamera => null;
        public virtual int sortOrderPriority => int.MinValue;
        public virtual int renderOrderPriority => int.MinValue;
    }
}
