using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds viewing distance, screen DPI and pixel size values for the VisAngled list. It has no
/// behaviour of its own.
/// </summary>
public class VisAngler : MonoBehaviour
{
    public List<VisAngled> _visAngled;
    public float distFromScreen = 50;
    public int averageDpi = 72, h_dpi = 72, v_dpi = 72, pixelsWide=100, pixelHigh=100;
}

/// <summary>
/// Component with empty Unity callbacks.
/// </summary>
public class VisAngled : MonoBehaviour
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
