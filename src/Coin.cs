using UnityEngine;

/// <summary>
/// A feedback coin. Its velocity scale undoes the scaling of the canvas it is on, so that it flies
/// as far on every screen; the flight animation is not in this fragment.
/// </summary>
public class Coin : MonoBehaviour
{
    public float VelocityScale { get; private set; } = 1f;

    public void SetVelocityScale(float scale)
    {
        VelocityScale = scale;
    }
}
