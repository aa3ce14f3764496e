/*
 * Enumerable sequence of T with an added UpdateCompleted event carrying plain EventArgs.
 */
using System;
using System.Collections.Generic;

namespace OBDALIA.Chart.Common.Interfaces
{
    public interface IUpdateNotifyEnumerable<T> : IEnumerable<T>
    {
        event EventHandler UpdateCompleted;
    }
}
