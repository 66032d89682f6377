/*
 * Holds, for each session, the registrations table and the CR config table, reached through
 * GetInstance so that a session shares one module.
 */
using Soneta.Business;

namespace dorbenor.timetracking.copyright.Model;

public class TimeTrackingCopyRightModule(Session session) : Module
{
    public static TimeTrackingCopyRightModule GetInstance(ISessionable context) => GetInstance<TimeTrackingCopyRightModule>(context);
    public RejPracyTworczejTable RejPracyTworczej { get; } = new(session);
    public Table<TimeTrackingCrConfig> TimeTracCrConf { get; } = new(session);
}

public class RejPracyTworczejTable(Session session) : Table<RejestracjaPracyTworczej>(session)
{
    /// <summary>
    /// Each access creates a new key from the table. WgWFWorkflow is unique, so a workflow leads to
    /// at most one registration.
    /// </summary>
    public Key<RejestracjaPracyTworczej> WgPracownik => new(this, "Pracownik");
    public UniqueKey<RejestracjaPracyTworczej> WgWFWorkflow => new(this, "WFWorkflow");
    public Key<RejestracjaPracyTworczej> WgAnulowanieWFWorkflow => new(this, "AnulowanieWFWorkflow");
}
