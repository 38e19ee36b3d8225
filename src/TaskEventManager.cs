/*
 * A global event bus: a lazily created singleton, kept across scene loads, that maps string keys
 * to combined delegates. Overloads taking a TaskEvent turn the enum into a key with a "__" prefix
 * and forward to the string overloads. Enum and string callers that produce the same key therefore
 * share listeners. Subscribe combines a listener into the key's delegate, and Unsubscribe removes
 * it, deleting the entry once it is empty. TriggerEvent invokes the delegate stored under the key,
 * if any. Each key is meant to hold a single delegate signature, set by its first subscriber.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System;
using UnityEngine;

using Debug = UnityEngine.Debug;

public class TaskEventManager : MonoBehaviour
{
    private const string PREFIX = "__";
    
    private static TaskEventManager _instance;
    public static TaskEventManager Instance
    {
        get
        {
            // Unity's overloaded equality treats a destroyed instance as null, so a new
            // EventManager object is created in that case too.
            if (_instance == null)
            {
                GameObject obj = new GameObject("EventManager");
                _instance = obj.AddComponent<TaskEventManager>();
                DontDestroyOnLoad(obj);
            }
            return _instance;
        }
    }

    private Dictionary<string, Delegate> eventDictionary = new Dictionary<string, Delegate>();
    
    // START GET EVENT NAME
    private string GetEventName(TaskEvent eventName)
    {
        // For example, TaskEvent.AddListener becomes the key "__AddListener".
        return PREFIX + eventName.ToString();
    }
    // END GET EVENT NAME
    
    // START SUBSCRIBE
    public void Subscribe<T>(TaskEvent eventName, Action<T> listener)
    {
        Subscribe(GetEventName(eventName), listener);
    }    
    
    public void Subscribe<T1, T2>(TaskEvent eventName, Action<T1, T2> listener)
    {
        Subscribe(GetEventName(eventName), listener);
    }
    
    public void Subscribe(TaskEvent eventName, Action listener)
    {
        Subscribe(GetEventName(eventName), listener);
    }
    
    public void Subscribe<T1, T2>(string key, Action<T1, T2> listener)
    {
        if (eventDictionary.TryGetValue(key, out Delegate currentDelegate))
        {
            // The explicit cast throws InvalidCastException if the key already holds a delegate of
            // another type. Subscribing the same listener twice adds it twice, so it runs twice
            // per trigger.
            eventDictionary[key] = (Action<T1, T2>)currentDelegate + listener;
        }
        else
        {
            eventDictionary[key] = listener;
        }
    }
    
    public void Subscribe<T>(string key, Action<T> listener)
    {
        if (eventDictionary.TryGetValue(key, out Delegate currentDelegate))
        {
            eventDictionary[key] = (Action<T>)currentDelegate + listener;
        }
        else
        {
            eventDictionary[key] = listener;
        }
    }
    
    public void Subscribe(string key, Action listener)
    {
        if (eventDictionary.TryGetValue(key, out Delegate currentDelegate))
        {
            eventDictionary[key] = (Action)currentDelegate + listener;
        }
        else
        {
            eventDictionary[key] = listener;
        }
    }
    // END SUBSCRIBE
    
    // START UNSUBSCRIBE
    public void Unsubscribe<T1, T2>(TaskEvent eventName, Action<T1, T2> listener)
    {
        Unsubscribe(GetEventName(eventName), listener);
    }
    
    public void Unsubscribe<T>(TaskEvent eventName, Action<T> listener)
    {
        Unsubscribe(GetEventName(eventName), listener);
    }
    
    public void Unsubscribe(TaskEvent eventName, Action listener)
    {
        Unsubscribe(GetEventName(eventName), listener);
    }
    
    
    
    public void Unsubscribe<T>(string key, Action<T> listener)
    {
        if (eventDictionary.TryGetValue(key, out Delegate currentDelegate))
        {
            // Because of the as-cast, a listener of a type different from the stored delegate is
            // silently ignored. Subtraction removes the last matching listener, and an empty
            // result removes the key so triggers find nothing.
            var currentAction = currentDelegate as Action<T>;
            if (currentAction != null)
            {
                currentAction -= listener;
                if (currentAction == null)
                {
                    eventDictionary.Remove(key);
                }
                else
                {
                    eventDictionary[key] = currentAction;
                }
            }
        }
    }
    
    public void Unsubscribe<T1, T2>(string key, Action<T1, T2> listener)
    {
        if (eventDictionary.TryGetValue(key, out Delegate currentDelegate))
        {
            var currentAction = currentDelegate as Action<T1, T2>;
            if (currentAction != null)
            {
                currentAction -= listener;
                if (currentAction == null)
                {
                    eventDictionary.Remove(key);
                }
                else
                {
                    eventDictionary[key] = currentAction;
                }
            }
        }
    }
    
    public void Unsubscribe(string key, Action listener)
    {
        if (eventDictionary.TryGetValue(key, out Delegate currentDelegate))
        {
            var currentAction = currentDelegate as Action;
            if (currentAction != null)
            {
                currentAction -= listener;
                if (currentAction == null)
                {
                    eventDictionary.Remove(key);
                }
                else
                {
                    eventDictionary[key] = currentAction;
                }
            }
        }
    }
    // END UNSUBSCRIBE
    
    // START TRIGGER EVENTS
    public void TriggerEvent<T1, T2>(TaskEvent eventName, T1 parameter1, T2 parameter2)
    {
        TriggerEvent(GetEventName(eventName), parameter1, parameter2);
    }
    
    public void TriggerEvent<T>(TaskEvent eventName, T parameter)
    {
        TriggerEvent(GetEventName(eventName), parameter);
    }
    
    public void TriggerEvent(TaskEvent eventName)
    {
        TriggerEvent(GetEventName(eventName));
    }
    
    
    public void TriggerEvent<T1, T2>(string key, T1 parameter1, T2 parameter2)
    {
        // The type arguments choose the delegate type; the explicit cast throws if the stored
        // delegate can't be cast to it. Delegates are immutable, so listeners that unsubscribe
        // during the call are still invoked this time.
        if (eventDictionary.TryGetValue(key, out Delegate eventDelegate))
        {
            ((Action<T1, T2>)eventDelegate)?.Invoke(parameter1, parameter2);
        }
    }
    
    public void TriggerEvent<T>(string key, T parameter)
    {
        if (eventDictionary.TryGetValue(key, out Delegate eventDelegate))
        {
            ((Action<T>)eventDelegate)?.Invoke(parameter);
        }
    }
    
    public void TriggerEvent(string key)
    {
        // Unlike the generic overloads, a stored delegate of another type is skipped silently
        // here.
        if (eventDictionary.TryGetValue(key, out Delegate eventDelegate))
        {
            (eventDelegate as Action)?.Invoke();
        }
    }
    // END TRIGGER EVENTS
    
    // START CLEAR EVENTS
    public void ClearEvents()
    {
        // Removes every listener under every key, including those added with string keys.
        eventDictionary.Clear();
    }
    // END CLEAR EVENTS
    
    private void LogEventTrigger(TaskEvent eventName)
    {
        // Frame 0 is this method and frame 1 is its caller, so frame 2 is the method that called
        // the caller.
        MethodBase method = new StackTrace().GetFrame(2).GetMethod();
        Type callerType = method.DeclaringType;

        Debug.Log($"Event '{eventName}' triggered by {callerType?.Name}.{method.Name}");
    }
}
