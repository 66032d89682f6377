/*
 * Keeps, for each session, the automatic task table, its log table and one core config object.
 * Changes made to Config through one GetInstance call are seen through later calls for the same
 * session.
 */
using Soneta.Business;

namespace dorbenor.timetracking.Core;

public class TimeTrackingCoreModule(Session session) : Module
{
    public static TimeTrackingCoreModule GetInstance(ISessionable context) => GetInstance<TimeTrackingCoreModule>(context);
    public AutoTaskTable AutoTasks { get; } = new(session);
    public AutoTaskLogTable AutoTasksLog { get; } = new(session);
    public TimeTrackingCoreConfig Config { get; } = new();
}

public class AutoTaskTable(Session session) : Table<AutoTask>(session)
{
    /// <summary>
    /// Symbol is the unique key, so looking up "CR" gives one task.
    /// </summary>
    public UniqueKey<AutoTask> WgSymbol => new(this, "Symbol");
}

public class AutoTaskLogTable(Session session) : Table<AutoTaskLog>(session)
{
    public Key<AutoTaskLog> WgAutoTask => new(this, "AutoTask");
}
