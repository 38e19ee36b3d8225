/*
 * Base task view references plus the container that the task view shows and hides.
 */
using NewMuri.Core;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubTaskViewElements : CoreTaskViewElements
    {
        public Transform container;
    }
}
