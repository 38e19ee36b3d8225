using UnityEngine;

public class LinkedSpawnedObject : MonoBehaviour
{
    // Start is called before the first frame update
    protected virtual void Start()
    {
        
    }
    
    // In & out
    [field: SerializeField] public Vector3 In { set; get;}
    /// <summary>
    /// These auto-properties serialize through their backing fields, so they appear in the
    /// inspector.
    /// </summary>
    [field: SerializeField] public Vector3 Out { set; get; }
    /// <summary>
    /// Not serialized, so it resets to false on every load.
    /// </summary>
    public bool InOutSetup { set; get; }

    // Update is called once per frame
    protected virtual void Update()
    {   
    }
}
