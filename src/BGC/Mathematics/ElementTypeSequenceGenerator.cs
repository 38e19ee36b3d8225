using System.Collections.Generic;
using System.Linq;

namespace BGC.Mathematics;

/// <summary>
/// Builds a random sequence in which element type i appears exactly elementCount[i] times.
/// Subclasses may refuse a candidate type at any position through TestElement.
/// </summary>
public class ElementTypeSequenceGenerator
{
    /// <summary>
    /// A dead end (no remaining type passes TestElement) restarts the sequence; after this many
    /// attempts the generator gives up.
    /// </summary>
    private const int MaxAttempts = 1000;

    private readonly int[] elementCount;

    /// <summary>
    /// The sequence built so far in the current attempt.
    /// </summary>
    protected List<int> CurrentSequence { get; private set; } = new List<int>();

    public ElementTypeSequenceGenerator(int[] elementCount)
    {
        this.elementCount = elementCount.ToArray();
    }

    /// <summary>
    /// Each position draws among the types still remaining that pass TestElement, weighted by how
    /// many of each remain, so without refusals every ordering is equally likely. Returns null when
    /// no attempt reaches the end.
    /// </summary>
    public List<int> GenerateFullList()
    {
        for (var attempt = 0; attempt < MaxAttempts; attempt++)
        {
            if (TryGenerate())
                return new List<int>(CurrentSequence);
        }

        return null;
    }

    protected virtual bool TestElement(int elementType) => true;

    private bool TryGenerate()
    {
        var remaining = elementCount.Select(count => count < 0 ? 0 : count).ToArray();
        var total = remaining.Sum();
        CurrentSequence = new List<int>(total);
        var candidates = new List<int>(remaining.Length);

        while (CurrentSequence.Count < total)
        {
            candidates.Clear();
            var weight = 0;
            for (var type = 0; type < remaining.Length; type++)
            {
                if (remaining[type] > 0 && TestElement(type))
                {
                    candidates.Add(type);
                    weight += remaining[type];
                }
            }

            if (candidates.Count == 0)
                return false;

            var pick = (int)(CustomRandom.NextDouble() * weight);
            var chosen = candidates[^1];
            foreach (var type in candidates)
            {
                if (pick < remaining[type])
                {
                    chosen = type;
                    break;
                }
                pick -= remaining[type];
            }

            remaining[chosen]--;
            CurrentSequence.Add(chosen);
        }

        return true;
    }
}
