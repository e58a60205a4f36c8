/*
 * Keeps a value against a fixed maximum and derives an integer percent from it. Handlers run only
 * when that percent changes.
 */
using System;

namespace AuthenticationSettings;

internal class ProgressCounter
{
    private event Action<int>? ProgressChanged;

    private int value;
    private int percent;
    private int maximum;

    public ProgressCounter(int maximum)
    {
        // A zero maximum is rejected because SetValue divides by it. Negative maxima are not
        // checked.
        if (maximum == 0)
            throw new ArgumentException("maximum");

        SetMaximum(maximum);
    }

    public void AddProgressHandler(Action<int> handler)
    {
        ProgressChanged += handler;
    }

    public void RemoveProgressHandler(Action<int> handler)
    {
        ProgressChanged -= handler;
    }

    public int GetMaximum()
    {
        return maximum;
    }

    private void SetMaximum(int newMaximum)
    {
        maximum = newMaximum;
    }

    public int GetPercent()
    {
        return percent;
    }

    private void SetPercent(int newPercent)
    {
        // Equal percents return early, so repeated or small value changes raise nothing.
        if (percent == newPercent)
            return;

        percent = newPercent;
        RaiseProgressChanged(GetPercent());
    }

    public int GetValue()
    {
        return value;
    }

    public void SetValue(int newValue)
    {
        if (value == newValue)
            return;

        value = newValue;
        // Integer division truncates: a value of 1 against a maximum of 3 gives 33, and a value of
        // 2 against 300 gives 0, so no event is raised.
        SetPercent(newValue * 100 / GetMaximum());
    }

    /// <summary>
    /// Overrides should call this base method so that registered handlers still run.
    /// </summary>
    protected virtual void RaiseProgressChanged(int progressPercent)
    {
        ProgressChanged?.Invoke(progressPercent);
    }
}
