/*
 * Specialises ElementTypeSequenceGenerator so a candidate element type is accepted only when every
 * constraint allows it after the sequence built so far. With no constraints, All returns true and
 * every candidate passes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Algorithm.RandomSequenceConstraint;

using BGC.Mathematics;

public class ConstrainedElementTypeSequenceGenerator : ElementTypeSequenceGenerator
{
    private readonly List<IRandomSequenceConstraint> constraints;

    public ConstrainedElementTypeSequenceGenerator(int[] elementCount, IEnumerable<IRandomSequenceConstraint> constraints)
        : base(elementCount)
    {
        this.constraints = constraints.ToList();
    }

    protected override bool TestElement(int elementType)
        => constraints.All(constraint => constraint.IsAllowed(elementType, CurrentSequence));
}
