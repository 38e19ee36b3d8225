using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DorbeDex.Popz.Span.New;
using UnityEngine;
using Xunit;

/// <summary>The Popz span pieces as the Span game (not in the fragment) drives them.</summary>
public class PopzSpanTests
{
    static NewSpanObject Stim(int number)
    {
        var stim = new GameObject("Stim" + number).AddComponent<NewSpanObject>();
        typeof(NewSpanObject).GetField("stimNumber", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(stim, number);
        return stim;
    }

    static List<(int, bool)> Load(bool reverse, params int[] numbers)
    {
        EngineLoop.Reset();
        SpanPattern.ClearAll();
        SpanPattern.Initialize(false, reverse);
        SpanPattern.QueuedNextPattern = numbers.Select(Stim).ToList();
        SpanPattern.QueuedResponseElements = numbers.Select(Stim).ToList();
        SpanPattern.LoadNextPattern();
        // Nothing in the fragment sets a pattern to reverse; the game would.
        typeof(SpanPattern).GetProperty("IsReversePattern").SetValue(null, reverse);
        var answered = new List<(int, bool)>();
        SpanPattern.Answered += (n, ok) => answered.Add((n, ok));
        return answered;
    }

    // Nothing in the program runs the Span game: this test stays as the short example of its pieces.
    [Fact]
    public void T49_SpanPattern_ShowsItsItemsThenChecksTheAnswersInOrderAndEndsOnce()
    {
        var answered = Load(false, 3, 1, 4);
        var shown = new List<int>();
        while (SpanPattern.HasNextStim())
        {
            shown.Add(SpanPattern.GetNextStim().StimNumber);
        }
        Assert.True(SpanPattern.ShouldDisplayComplexGoSign);
        int done = 0;
        SpanPattern.ResponseDone += () => done++;

        // 1 before 3 is out of order: wrong, and the first place is asked again.
        var results = new[] { 1, 3, 1, 4 }.Select(n => SpanPattern.Answer(Stim(n))).ToArray();

        Assert.Equal(new[] { 3, 1, 4 }, shown);
        Assert.Equal(new[] { false, true, true, true }, results);
        Assert.Equal(new[] { (1, false), (3, true), (1, true), (4, true) }, answered);
        Assert.True(SpanPattern.ResponseIsDone);
        Assert.Equal(1, done);
        Assert.False(SpanPattern.Answer(Stim(4)));
        Assert.Contains(Debug.Logged, l => l.type == LogType.Error && l.message.StartsWith("Should not call Answer when no pattern active"));
    }
}
