/*
 * Squared view elements, with nothing added.
 */
using UnityEngine;
using NewMuri;

namespace NewVelveTor
{
    public class VelveTorTaskViewElements : SquaredTaskViewElements
    {

    }
}
