/*
 * Ties an object's disposal to a cancellation token. Cancelling the source disposes the object,
 * and disposing the returned scope unregisters that callback, disposes the token source and then
 * disposes the object, in that order.
 */
using System;
using System.Threading;

namespace VELRITIX.AccessDevice.DeviceController.Extensions;

public static class DisposableExtension
{
    public static IDisposable CreateTimeoutScope(
        this IDisposable disposable,
        CancellationTokenSource cancelToken)
    {
        var r = cancelToken.Token.Register(disposable.Dispose);
        return new DisposableScope(() =>
        {
            r.Dispose();
            cancelToken.Dispose();
            disposable.Dispose();
        });
    }
}

public sealed class DisposableScope : IDisposable
{
    private readonly Action _closeScopeAction;

    public DisposableScope(Action closeScopeAction)
    {
        this._closeScopeAction = closeScopeAction;
    }

    public void Dispose() => this._closeScopeAction.Invoke();
}
