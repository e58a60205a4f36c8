/*
 * Extends the percent counter so that every change of percent is also mapped into a coarse
 * OperationProgressState band. Base handlers are raised first, then the band is updated, and the
 * optional stateChanged callback fires only when the band actually changes.
 */
using System;

using OBROVIK.Worker.Base.Models;

namespace AuthenticationSettings;

internal sealed class OperationStateTracker : ProgressCounter
{
    private OperationProgressState state;
    private readonly Action<OperationProgressState>? stateChanged;

    public OperationStateTracker(int maximum, Action<OperationProgressState>? stateChanged)
        : base(maximum)
    {
        this.stateChanged = stateChanged;
    }

    /// <summary>
    /// Hides the base method instead of overriding it, so it returns the current band here. The
    /// base class still uses its own int maximum when it computes percent in SetValue.
    /// </summary>
    public new OperationProgressState GetMaximum()
    {
        return state;
    }

    public void SetState(OperationProgressState newState)
    {
        if (state == newState)
            return;

        state = newState;
        NotifyStateChanged();
    }

    /// <summary>
    /// For example, moving from 21 to 35 percent raises the base handlers twice but calls
    /// stateChanged at most once, because both values map to Percent20.
    /// </summary>
    protected override void RaiseProgressChanged(int progressPercent)
    {
        base.RaiseProgressChanged(progressPercent);
        SetState(MapPercentToState(progressPercent));
    }

    private void NotifyStateChanged()
    {
        stateChanged?.Invoke(GetMaximum());
    }

    /// <summary>
    /// Bands are 20 wide with lower bounds included, so 45 gives Percent40. Negative values, and
    /// any value above 100, keep the initial Percent0.
    /// </summary>
    public static OperationProgressState MapPercentToState(int progressPercent)
    {
        var result = OperationProgressState.Percent0;

        if (progressPercent < 20)
            result = OperationProgressState.Percent0;
        else if (progressPercent < 40)
            result = OperationProgressState.Percent20;
        else if (progressPercent < 60)
            result = OperationProgressState.Percent40;
        else if (progressPercent < 80)
            result = OperationProgressState.Percent60;
        else if (progressPercent < 100)
            result = OperationProgressState.Percent80;
        else if (progressPercent == 100)
            result = OperationProgressState.Percent100;

        return result;
    }
}
