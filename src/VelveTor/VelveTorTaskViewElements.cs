/*
 * VelveTor subtype of the squared task view elements; declares nothing new.
 */
using TaskPattern;
using NewMuri;
using NewVelveTor;

namespace VelveTor
{
    public class VelveTorTaskViewElements : SquaredTaskViewElements
    {
    }
}
