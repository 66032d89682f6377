/*
 * Models a creative-work registration as an abstract row. Each of the three subclasses only fixes
 * TypCr; the employee, workflows, dates, status and cancellation fields are shared.
 */
using dorbenor.timetracking.Enums;
using Soneta.Business;
using Soneta.Kadry;
using Soneta.Types;
using Soneta.Workflow;

namespace dorbenor.timetracking.copyright.Model;

public abstract class RejestracjaPracyTworczej : Row
{
    public abstract TypWnioskuCr TypCr { get; }
    public Pracownik Pracownik { get; set; }
    public WFWorkflow WFWorkflow { get; set; }
    public Date Data { get; set; }
    public Date OkresDzien { get; set; }
    public StatusWniosku StatusWniosku { get; set; }
    /// <summary>
    /// Null until the registration is chosen for cancellation. The tests then expect it to hold the
    /// cancelling workflow, and AnulowanieKierownik to hold the logged-in employee.
    /// </summary>
    public WFWorkflow AnulowanieWFWorkflow { get; set; }
    public Pracownik AnulowanieKierownik { get; set; }
}

public class RejestracjaPracyTworczejPodstawowa : RejestracjaPracyTworczej
{
    public override TypWnioskuCr TypCr => TypWnioskuCr.Standardowa;
}

public class RejestracjaPracyTworczejRozszerzona : RejestracjaPracyTworczej
{
    public override TypWnioskuCr TypCr => TypWnioskuCr.Rozszerzona;
}

public class RejestracjaPracyTworczejPliki : RejestracjaPracyTworczej
{
    public override TypWnioskuCr TypCr => TypWnioskuCr.Plik;
}
