/*
 * Defines an automatic task, keyed by Symbol, and a log entry that ties a task to a date.
 */
using Soneta.Business;
using Soneta.Types;

namespace dorbenor.timetracking.Core;

public class AutoTask : Row
{
    public string Symbol { get; set; }
}

public class AutoTaskLog : Row
{
    public AutoTask AutoTask { get; set; }
    public Date Data { get; set; }
}
