/*
 * Wraps a Unity AsyncOperation in a Task that completes with a true result once the operation
 * raises its completed event, so callers can await it.
 */
using System.Threading.Tasks;
using UnityEngine;

public static class AsyncOperationExtensions
{
    public static Task AsTask(this AsyncOperation operation)
    {
        var completionSource = new TaskCompletionSource<bool>();
        
        operation.completed += _ =>
        {
            completionSource.TrySetResult(true);
        };
        
        return completionSource.Task;
    }
}
