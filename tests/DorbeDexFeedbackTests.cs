/*
 * Builds the DorbeDex feedback screens without prefabs, by reflection. Build creates a GameObject
 * for a component and fills its public and serialized fields with child objects, building them
 * recursively and choosing concrete types for abstract presentation, elements and text fields.
 * Caller resets the engine loop and program and builds the caller under an inactive root. It then
 * adds the session and level activities to its Feedback's activity group, and only after that
 * activates the root. E and Text read element fields by name, so the test can check the values the
 * session screen shows and that OK logs and hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ActivityUx;
using DorbeDex.Feedback;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The DorbeDex feedback screens, built as their prefabs are: every view's elements are the
/// component named after it plus "Elements", each activity holds its view, and the host activity's
/// group holds the "session" and "level" activities.
/// </summary>
public class DorbeDexFeedbackTests
{
    /// <summary>
    /// DeclaredOnly makes each class in the base-type walk list only its own fields, so an
    /// inherited field is visited once, by the class that declares it.
    /// </summary>
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>
    /// Gives the concrete view for an activity's ActivityPresentation field; any other type maps to
    /// null, and that field is skipped.
    /// </summary>
    static readonly Dictionary<Type, Type> Presentations = new Dictionary<Type, Type>
    {
        { typeof(SessionFeedback), typeof(SessionFeedbackView) },
        { typeof(LevelFeedback), typeof(LevelFeedbackView) },
    };

    static Component Build(Type type, string name, Transform parent, int depth = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        Component component = go.AddComponent(type);
        // Stops at the first base type outside the assembly of Activity, so fields of engine
        // classes such as MonoBehaviour are never filled.
        for (Type t = type; t != null && t.Assembly == typeof(Activity).Assembly; t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(Fields).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
            {
                // Abstract field types are swapped for buildable ones: the elements class
                // ElementsOf finds for the built type, the view from Presentations, or
                // TextMeshProUGUI for TMP_Text.
                Type fieldType = field.FieldType == typeof(ActivityPresentationElements) ? ElementsOf(type)
                    : field.FieldType == typeof(ActivityPresentation) ? Presentations.GetValueOrDefault(type)
                    : field.FieldType == typeof(TMPro.TMP_Text) ? typeof(TMPro.TextMeshProUGUI) : field.FieldType;
                if (fieldType == typeof(GameObject))
                {
                    var child = new GameObject(field.Name);
                    child.transform.SetParent(go.transform, false);
                    field.SetValue(component, child);
                }
                else if (fieldType != null && typeof(Component).IsAssignableFrom(fieldType) && depth < 8 && field.GetValue(component) == null)
                {
                    // A Transform can't be added as a component, so Transform fields get a bare
                    // new GameObject's transform; either way, the result is then parented under
                    // this object.
                    field.SetValue(component, fieldType == typeof(Transform) || fieldType == typeof(RectTransform)
                        ? new GameObject(field.Name).transform
                        : Build(fieldType, field.Name, go.transform, depth + 1));
                    ((Component)field.GetValue(component)).transform.SetParent(go.transform, false);
                }
            }
        }
        return component;
    }

    /// <summary>
    /// Tries the view's own name plus "Elements", then each base class in turn, so a view with no
    /// elements class of its own gets its base's; null if none is found.
    /// </summary>
    static Type ElementsOf(Type view)
    {
        for (; view != null; view = view.BaseType)
        {
            Type elements = view.Assembly.GetType(view.FullName + "Elements");
            if (elements != null) return elements;
        }
        return null;
    }

    /// <summary>
    /// Tries the private field on the base class first and falls back to the runtime type, so the
    /// field may be declared on either.
    /// </summary>
    static T Get<T>(object target, string name) =>
        (T)target.GetType().BaseType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(target)
        ?? (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    /// <summary>The host activity of a caller's scene, with its session and level activities.</summary>
    static void WireFeedback(Feedback feedback)
    {
        var group = Get<ActivityGroup>(feedback, "activityGroup");
        // The activities list is private, so it is read by reflection and appended to directly.
        var activities = (List<Activity>)typeof(ActivityGroup).GetField("activities", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(group);
        foreach (var (type, id) in new[] { (typeof(SessionFeedback), "session"), (typeof(LevelFeedback), "level") })
        {
            var activity = (Activity)Build(type, type.Name, group.transform);
            // Sets the private id to "session" or "level", the ids the group's activities are
            // given here.
            typeof(Activity).GetField("activityId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(activity, id);
            activity.gameObject.SetActive(false);
            activities.Add(activity);
        }
    }

    static T Caller<T>() where T : MonoBehaviour
    {
        EngineLoop.Reset();
        // Each test gets a fresh program folder under the temp path, so logs from other tests
        // can't leak in.
        TaskScene.FreshProgram(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "feedback-" + Guid.NewGuid().ToString("N")));
        var root = new GameObject(typeof(T).Name);
        // The root stays inactive while the tree is built and wired, so the caller's components
        // wake only at SetActive(true) below, with the feedback activities already in place.
        root.SetActive(false);
        var caller = (T)Build(typeof(T), "Caller", root.transform);
        // Uses the caller's first public field of type Feedback.
        WireFeedback((Feedback)typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).First(f => f.FieldType == typeof(Feedback)).GetValue(caller));
        root.SetActive(true);
        return caller;
    }

    /// <summary>A field of a view's elements (or of a plain object).</summary>
    static T E<T>(object owner, string name)
    {
        // A view keeps its fields on its private elements object; any other owner is read
        // directly.
        object elements = owner is ActivityPresentation ? typeof(ActivityPresentation).GetField("elements", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner) : owner;
        return (T)elements.GetType().GetField(name).GetValue(elements);
    }

    static string Text(object view, string label) => E<TMPro.TMP_Text>(view, label).text;

    // Nothing in the program registers these screens' scenes: this test stays as the short example of them.
    [Fact]
    public void T49_FeedbacksStandaloneDev_ShowsTheSessionScreenAndOKEndsItWithItsResult()
    {
        var dev = Caller<FeedbacksStandaloneDev>();
        EngineLoop.RunFor(1);
        var view = UnityEngine.Object.FindObjectOfType<SessionFeedbackView>();
        var ok = E<Button>(view, "btnOK");
        // OK starts out non-interactable and is only enabled after the wait checked below.
        Assert.False(ok.interactable);
        // Span (training1) sits in the second row under NBack (training2); session 9 of 12.
        var rows = new[] { "assessmentView1", "assessmentView2" }.Select(r => E<AssessmentFeedbackView>(view, r)).ToArray();
        Assert.Equal(new[] { "NBack", "Span" }, rows.Select(r => Text(E<FeedbackSectionView>(r, "sectionView"), "label")));
        Assert.Equal(new[] { "15", "83" }, rows.Select(r => Text(E<StatItemView>(r, "itemsCollectedView"), "lblValue")));
        Assert.Equal(("9", "12"), (Text(E<FeedbackProgressView>(view, "progressView"), "num1"), Text(E<FeedbackProgressView>(view, "progressView"), "num2")));
        var box1 = E<StatItemStringView>(E<FeaturedStatView>(view, "featuredStatView1"), "statItemView");
        Assert.Equal(("3", "NBack Highest Level"), (Text(box1, "lblValue"), Text(box1, "lblTitle")));

        // After 1.5 more seconds, OK is expected to have become clickable.
        EngineLoop.RunFor(1.5f);
        Assert.True(ok.interactable);
        UnityEngine.EventSystems.UiInput.Click(ok.gameObject);
        // Clicking OK should log the done message with its OK result and deactivate the session
        // view.
        Assert.Contains(Debug.Logged, l => l.message.StartsWith("[FeedbacksStandaloneDev] FeedbackDone - OK"));
        Assert.False(view.gameObject.activeSelf);
    }
}
