/*
 * Checks whether a collider entering this trigger is tagged Player.
 */
using UnityEngine;

public class Obstacletrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        other.CompareTag("Player");
    }
}
