/*
 * Builds an in-memory session for the examples and tests. It creates three employees in a chain,
 * Kierownik above Podwładny above PodwładnyPodwładnego, and logs in as Kierownik. It adds six
 * creative-work registrations, each with its own workflow, and task log entries for a CR task and
 * for one other task. The public methods wrap the extenders and view infos that the callers check.
 * They all share the one Session and Context, so rows and settings changed through one call are
 * seen by the next.
 */
using dorbenor.timetracking.copyright.Model;
using dorbenor.timetracking.Core;
using dorbenor.timetracking.Enums;
using dorbenor.timetracking.Extender;
using dorbenor.timetracking.General;
using Soneta.Business;
using Soneta.Business.App;
using Soneta.Kadry;
using Soneta.Types;
using Soneta.Workflow;

namespace dorbenor.timetracking.host;

public class Host
{
    public readonly Session Session = new();
    public readonly Context Context;
    /// <summary>
    /// The constructor links these three through Kierownik, which gives the views a structure two
    /// levels deep.
    /// </summary>
    public readonly Pracownik Kierownik, Podwładny, PodwładnyPodwładnego;
    public readonly RejestracjaPracyTworczej[] Rejestracje;
    public readonly AutoTaskLog[] Log;
    readonly Table<WFWorkflow> workflows;

    public Host()
    {
        Context = new(Session);
        workflows = new(Session);
        var pracownicy = Session.GetKadry().Pracownicy;
        Kierownik = Dodaj(pracownicy, new Pracownik());
        Podwładny = Dodaj(pracownicy, new Pracownik { Kierownik = Kierownik });
        PodwładnyPodwładnego = Dodaj(pracownicy, new Pracownik { Kierownik = Podwładny });
        // Code that reads the logged-in employee from Session.Login gets the Kierownik row.
        Session.Login = new Login(new WebUser(Kierownik));
        // Callers rely on the index. Entries 0 to 3 belong to Podwładny: accepted this month,
        // awaiting acceptance last month, accepted two months back, and cancelled this month.
        // Entry 4 belongs to PodwładnyPodwładnego and entry 5 to Kierownik. The last argument
        // shifts Data from today by that many months.
        Rejestracje =
        [
            Rejestracja(new RejestracjaPracyTworczejPodstawowa(), Podwładny, StatusWniosku.Zaakceptowany, 0),
            Rejestracja(new RejestracjaPracyTworczejRozszerzona(), Podwładny, StatusWniosku.DoAkceptacji, -1),
            Rejestracja(new RejestracjaPracyTworczejPliki(), Podwładny, StatusWniosku.Zaakceptowany, -2),
            Rejestracja(new RejestracjaPracyTworczejPodstawowa(), Podwładny, StatusWniosku.Anulowany, 0),
            Rejestracja(new RejestracjaPracyTworczejPodstawowa(), PodwładnyPodwładnego, StatusWniosku.Zaakceptowany, 0),
            Rejestracja(new RejestracjaPracyTworczejPodstawowa(), Kierownik, StatusWniosku.ZatwierdzonaKadry, 0)
        ];
        var core = TimeTrackingCoreModule.GetInstance(Session);
        var inne = Dodaj(core.AutoTasks, new AutoTask { Symbol = "XX" });
        var cr = Dodaj(core.AutoTasks, new AutoTask { Symbol = "CR" });
        // Log keeps only the two CR entries, dated this month and two months back. The entry for
        // task XX is added to the table but not to Log, so the tests can check that the CR log
        // list skips it.
        Log = [Wpis(cr, 0), Wpis(cr, -2)];
        Wpis(inne, 0);
    }

    /// <summary>
    /// Adds the row and returns it, so one expression can create, store and assign a row.
    /// </summary>
    static T Dodaj<T>(Table<T> table, T row) where T : Row
    {
        table.AddRow(row);
        return row;
    }

    AutoTaskLog Wpis(AutoTask autoTask, int miesięcy) =>
        Dodaj(TimeTrackingCoreModule.GetInstance(Session).AutoTasksLog, new AutoTaskLog { AutoTask = autoTask, Data = Date.Today.AddMonths(miesięcy) });

    /// <summary>
    /// Fills one registration and stores it. Its workflow row is added first, so in these tables
    /// the n-th registration and its workflow both get ID n.
    /// </summary>
    RejestracjaPracyTworczej Rejestracja(RejestracjaPracyTworczej rejestracja, Pracownik pracownik, StatusWniosku status, int miesięcy)
    {
        rejestracja.Pracownik = pracownik;
        rejestracja.StatusWniosku = status;
        rejestracja.Data = Date.Today.AddMonths(miesięcy);
        // OkresDzien is the first day of Data's month; for example, a Data on the 17th gives the
        // 1st of that month.
        rejestracja.OkresDzien = rejestracja.Data.FirstDayMonth();
        rejestracja.WFWorkflow = Dodaj(workflows, new WFWorkflow());
        return Dodaj(TimeTrackingCopyRightModule.GetInstance(Session).RejPracyTworczej, rejestracja);
    }

    /// <summary>
    /// Builds the employee tab for the given employee's PracHistoria and returns the rows its view
    /// info yields under the shared Context.
    /// </summary>
    public View Zakładka(Pracownik pracownik) =>
        new RejestracjaPracyTworczejExtender { Session = Session, Login = Session.Login, PracHistoria = new PracHistoria { Pracownik = pracownik } }.View().GetView(Context);

    public TimeTrackingCrConfig Ustawienia() => new TimeTrackingCrConfigExtender { Session = Session, Context = Context }.TimeTrackingConfig;

    /// <summary>
    /// With no workflow given, each call adds a new empty workflow to the table, so the extender
    /// starts with no registration linked.
    /// </summary>
    public WorkflowRejestracjaPracyTworczejExtender Workflow(WFWorkflow workflow = null) =>
        new() { Context = Context, Workflow = workflow ?? Dodaj(workflows, new WFWorkflow()) };

    /// <summary>
    /// Stores pars in the shared Context under its runtime type, replacing any earlier entry of
    /// that type, and then asks the view info for its rows. The view info must look up that same
    /// type, WnioskiParams or WnioskiNetParams.
    /// </summary>
    public View Lista(ViewInfo info, WnioskiParams pars)
    {
        Context.Set(pars);
        return info.GetView(Context);
    }
}
