using UnityEngine;

/// <summary>
/// Button skin component with empty Unity callbacks.
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(RectTransform))]
[AddComponentMenu("Skinning Test/Rounded Button Controller")]
public class RoundedButtonController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
