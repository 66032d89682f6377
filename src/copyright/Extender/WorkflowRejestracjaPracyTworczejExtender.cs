/*
 * Links a workflow to creative-work registrations: one row is found through the workflow itself,
 * and another through its cancellation link. Assigning the cancellation property first reverts the
 * row already linked for cancellation to Zaakceptowany. It then marks the new row Anulowany, links
 * it to this workflow and records the employee's manager.
 * GetListAnulowanieRejestracjaPracyTworczej supplies the candidates for that assignment: accepted
 * or pending rows of the logged-in manager's subordinates. The two boolean properties are read
 * from the status of the row linked for cancellation.
 */
using System.Collections.Generic;
using System.Linq;
using dorbenor.timetracking.copyright.Model;
using dorbenor.timetracking.Enums;
using dorbenor.timetracking.Helper;
using Soneta.Business;
using Soneta.Types;
using Soneta.Workflow;

namespace dorbenor.timetracking.Extender;

public class WorkflowRejestracjaPracyTworczejExtender
{

    [Context]
    public Context Context { get; set; }

    [Context]
    public WFWorkflow Workflow { get; set; }
    
    public IRow RejestracjaPracyTworczej
    {
        get
        {
            var module = TimeTrackingCopyRightModule.GetInstance(Context);
            // When no row matches the workflow, the null-conditional gives a null type. The switch
            // passes the row through for the three known types and returns null for anything else.
            var typCr = module.RejPracyTworczej.WgWFWorkflow[Workflow]?.TypCr;

            return typCr switch
            {
                TypWnioskuCr.Standardowa => module.RejPracyTworczej.WgWFWorkflow[Workflow],
                TypWnioskuCr.Rozszerzona => module.RejPracyTworczej.WgWFWorkflow[Workflow],
                TypWnioskuCr.Plik => module.RejPracyTworczej.WgWFWorkflow[Workflow],
                _ => null
            };
        }
    }
    
    public IRow AnulowanieRejestracjaPracyTworczej
    {
        get
        {
            var module = TimeTrackingCopyRightModule.GetInstance(Context);
            // Only the first row whose cancellation points at this workflow is used.
            var rejestracjaPracyTworczej =
                module.RejPracyTworczej.WgAnulowanieWFWorkflow[Workflow].FirstOrDefault();
        
            var typCr = rejestracjaPracyTworczej?.TypCr;

            return typCr switch
            {
                TypWnioskuCr.Standardowa => rejestracjaPracyTworczej,
                TypWnioskuCr.Rozszerzona => rejestracjaPracyTworczej,
                TypWnioskuCr.Plik => rejestracjaPracyTworczej,
                _ => null
            };
        }
        // The previous cancellation is undone before the new one is applied. Its workflow and
        // manager links are cleared and its status goes back to Zaakceptowany.
        set
        {
            var rejestracjaPracyTworczej = TimeTrackingCopyRightModule.GetInstance(Context)
                .RejPracyTworczej.WgAnulowanieWFWorkflow[Workflow].FirstOrDefault();
            if (rejestracjaPracyTworczej != null)
            {
                rejestracjaPracyTworczej.AnulowanieWFWorkflow = null;
                rejestracjaPracyTworczej.AnulowanieKierownik = null;
                rejestracjaPracyTworczej.StatusWniosku = StatusWniosku.Zaakceptowany;

                // Removes each verifier registered in the row's session after the row has been
                // reverted.
                foreach (var verifier in rejestracjaPracyTworczej.Session.Verifiers)
                {
                    rejestracjaPracyTworczej.Session.Verifiers.Remove(verifier);
                }
            }

            // Assigning null or any value that is not a RejestracjaPracyTworczej stops here, so
            // the cancellation stays cleared.
            if (value is not RejestracjaPracyTworczej rejestracjaPracyTworczejseted) return;
            // The three known types get the same changes, and GetKierownik is called with false
            // for the row's employee. Any other type throws, after the previous row has already
            // been reverted.
            switch (rejestracjaPracyTworczejseted.TypCr)
            {
                case TypWnioskuCr.Standardowa:
                    rejestracjaPracyTworczejseted.StatusWniosku =
                        StatusWniosku.Anulowany;
                    rejestracjaPracyTworczejseted.AnulowanieWFWorkflow =
                        Workflow;
                    rejestracjaPracyTworczejseted.AnulowanieKierownik =
                        KierownikHelper.GetKierownik(rejestracjaPracyTworczejseted.Pracownik,
                            false);
                    break;

                case TypWnioskuCr.Rozszerzona:
                    rejestracjaPracyTworczejseted.StatusWniosku =
                        StatusWniosku.Anulowany;
                    rejestracjaPracyTworczejseted.AnulowanieWFWorkflow =
                        Workflow;
                    rejestracjaPracyTworczejseted.AnulowanieKierownik =
                        KierownikHelper.GetKierownik(rejestracjaPracyTworczejseted.Pracownik,
                            false);
                    break;

                case TypWnioskuCr.Plik:
                    rejestracjaPracyTworczejseted.StatusWniosku = StatusWniosku.Anulowany;
                    rejestracjaPracyTworczejseted.AnulowanieWFWorkflow = Workflow;
                    rejestracjaPracyTworczejseted.AnulowanieKierownik =
                        KierownikHelper.GetKierownik(rejestracjaPracyTworczejseted.Pracownik,
                            false);
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }
    }
    
    public View GetListAnulowanieRejestracjaPracyTworczej()
    {
        // Going back one month from today and taking that month's first day gives the first day of
        // the previous month. The list therefore spans the previous and current months.
        var dataOd = Date.Today.AddMonths(-1).FirstDayMonth();
        var pracownicyPodwładni =
            KierownikHelper.GetPodwładniLista(KierownikHelper.PracownikZalogowany(Workflow.Session));

        var module = TimeTrackingCopyRightModule.GetInstance(Context.Session);
        
        // A row qualifies when OkresDzien is on or after dataOd and its status is Zaakceptowany or
        // DoAkceptacji. The whole condition is applied to each subordinate's rows through the
        // WgPracownik index.
        RowCondition condOkresDzien = new FieldCondition.GreaterEqual("OkresDzien", dataOd);
        condOkresDzien &= new FieldCondition.Equal("StatusWniosku", StatusWniosku.Zaakceptowany) |
                          new FieldCondition.Equal("StatusWniosku", StatusWniosku.DoAkceptacji);
        var lista = new List<RejestracjaPracyTworczej>();
        
        foreach (var item in pracownicyPodwładni)
        {
            var wpisyOkresowe = module.RejPracyTworczej.WgPracownik[item][condOkresDzien].Cast<RejestracjaPracyTworczej>();
            lista.AddRange(wpisyOkresowe);
        }

        // The collected rows are wrapped in a View on the WgWFWorkflow key. With no subordinates,
        // the list stays empty.
        return new View(module.RejPracyTworczej.WgWFWorkflow, lista);
    }

    public bool IsReadOnlyAnulowanieWniosek
    {
        get
        {
            if (AnulowanieRejestracjaPracyTworczej == null) return false;
            // Returns false when no row is linked or the linked row is Anulowany, and true for any
            // other status.
            return (AnulowanieRejestracjaPracyTworczej as RejestracjaPracyTworczej).StatusWniosku == StatusWniosku.Anulowany ? false : true;
        }
    }
    
    public bool IsVisibilityPracownik
    {
        get
        {
            // A missing row gives a null status, and the result is then false. The result is true
            // only for ZatwierdzonaKadry or WyliczenieSystemowe.
            var status = (AnulowanieRejestracjaPracyTworczej as RejestracjaPracyTworczej)?.StatusWniosku;
            if (status.HasValue &&
                (status == StatusWniosku.ZatwierdzonaKadry || status == StatusWniosku.WyliczenieSystemowe))
                return true;
            else return false;
        }
    }
}
