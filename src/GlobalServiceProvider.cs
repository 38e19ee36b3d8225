using System;
using System.Collections.Generic;

/// <summary>
/// The app's service contexts: a tree of contexts (a battery, its stages, ...) by id under a root
/// context (Guid.Empty), each holding named resources. A resource is looked up in the context
/// named and then in its parents. Stage-info types and scene names are mapped to the context of the
/// stage that runs them, so a task finds its context by its stage-info type (GetContextId) while the
/// stage runs; an unmapped type gives Guid.Empty, the root.
/// </summary>
public static class GlobalServiceProvider
{
    private class Context
    {
        public Guid parentId;
        public readonly Dictionary<string, object> resources = new Dictionary<string, object>();
    }

    private static readonly Dictionary<Guid, Context> contexts = new Dictionary<Guid, Context>
    {
        { Guid.Empty, new Context() }
    };
    private static readonly Dictionary<Type, Guid> typeContexts = new Dictionary<Type, Guid>();
    private static readonly Dictionary<string, Guid> sceneContexts = new Dictionary<string, Guid>();

    /// <summary>
    /// A new context under the root.
    /// </summary>
    public static Guid CreateSubcontext(string name)
    {
        return CreateSubcontext(Guid.Empty, name);
    }

    /// <summary>
    /// A new context under <paramref name="parentId"/>; resources not found in it are looked up in
    /// the parent. The name only labels the caller's intent; it is not kept.
    /// </summary>
    public static Guid CreateSubcontext(Guid parentId, string name)
    {
        Guid id = Guid.NewGuid();
        ContextFor(parentId);
        contexts[id] = new Context { parentId = parentId };
        return id;
    }

    /// <summary>
    /// Removes the context, its subcontexts and their resources; the root is never removed.
    /// </summary>
    public static void RemoveSubcontext(Guid contextId)
    {
        if (contextId == Guid.Empty || !contexts.Remove(contextId))
        {
            return;
        }

        var children = new List<Guid>();
        foreach (KeyValuePair<Guid, Context> pair in contexts)
        {
            if (pair.Value.parentId == contextId)
            {
                children.Add(pair.Key);
            }
        }
        children.ForEach(RemoveSubcontext);
    }

    /// <summary>
    /// Removes the context when it is a subcontext of <paramref name="parentId"/>; otherwise nothing
    /// happens.
    /// </summary>
    public static void RemoveSubcontext(Guid contextId, Guid parentId)
    {
        if (contexts.TryGetValue(contextId, out Context context) && context.parentId == parentId)
        {
            RemoveSubcontext(contextId);
        }
    }

    /// <summary>
    /// Maps a type (a stage-info type) to a context; a null type is ignored.
    /// </summary>
    public static void MapTypeToContext(Type type, Guid contextId)
    {
        if (type != null)
        {
            typeContexts[type] = contextId;
        }
    }

    public static void MapSceneToContext(string sceneName, Guid contextId)
    {
        if (sceneName != null)
        {
            sceneContexts[sceneName] = contextId;
        }
    }

    public static void ClearContextMapping(Type type)
    {
        if (type != null)
        {
            typeContexts.Remove(type);
        }
    }

    public static void ClearContextMapping(string sceneName)
    {
        if (sceneName != null)
        {
            sceneContexts.Remove(sceneName);
        }
    }

    /// <summary>
    /// The context mapped to <typeparamref name="T"/>, or Guid.Empty (the root) when none is.
    /// </summary>
    public static Guid GetContextId<T>()
    {
        return GetContextId(typeof(T));
    }

    public static Guid GetContextId(Type type)
    {
        return type != null && typeContexts.TryGetValue(type, out Guid id) ? id : Guid.Empty;
    }

    /// <summary>
    /// Stores a resource under <paramref name="key"/> in the context, replacing one of that key. A
    /// context not created here is made under the root.
    /// </summary>
    public static void AddResourceToContext<T>(Guid contextId, string key, T resource)
    {
        ContextFor(contextId).resources[key] = resource;
    }

    /// <summary>
    /// The resource of <paramref name="key"/> in the context or its nearest parent that has one;
    /// default (null) when none of type <typeparamref name="T"/> is found, as its callers expect.
    /// </summary>
    public static T GetResourceFromContext<T>(Guid contextId, string key)
    {
        TryGetResourceFromContext(contextId, key, out T resource);
        return resource;
    }

    public static bool TryGetResourceFromContext<T>(Guid contextId, string key, out T resource)
    {
        var visited = new HashSet<Guid>();
        for (Guid id = contextId; visited.Add(id) && contexts.TryGetValue(id, out Context context); id = context.parentId)
        {
            if (context.resources.TryGetValue(key, out object value) && value is T typed)
            {
                resource = typed;
                return true;
            }
        }

        resource = default;
        return false;
    }

    private static Context ContextFor(Guid contextId)
    {
        if (!contexts.TryGetValue(contextId, out Context context))
        {
            context = new Context { parentId = Guid.Empty };
            contexts[contextId] = context;
        }
        return context;
    }
}
