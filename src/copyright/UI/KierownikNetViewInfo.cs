/*
 * Builds the manager's web view of creative-work registrations. It covers the employees under the
 * logged-in employee in the configured structure, narrowed by the requested period and, when one
 * is given, by a single employee.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorbenor.timetracking.copyright.Model;
using dorbenor.timetracking.Core;
using dorbenor.timetracking.Enums;
using dorbenor.timetracking.General;
using Soneta.Business;
using Soneta.Kadry;
using Soneta.Types;

namespace dorbenor.timetracking.copyright.UI;

public class KierownikNetViewInfo<T> : KierownikNetBaseViewInfo<T> where T : IRow
{
    protected override View ViewCreate(WnioskiNetParams pars)
    {
        var module = TimeTrackingCopyRightModule.GetInstance(pars.Session);

        // The login's web host is cast to Pracownik and then reloaded by ID from this session's
        // Kadry module.
        var currentUserHost = (Pracownik)pars.Session.Login.WebUserInstance.Host;
        var currentEmployee = pars.Session.GetKadry().Pracownicy[currentUserHost.ID];

        // When the StrukturaCr setting is on, every structure type is used; otherwise the
        // configured TypStruktury is converted.
        TypStruktury strukturaHierarchiczna =
            pars.Session.TimeTrackingCoreConfig().StrukturaCr ? TypStruktury.Wszystkie :
            pars.Session.TimeTrackingCoreConfig().TypStruktury.ToTypStruktury();

        List<Pracownik> pracownikList = StrukturaWniosek.GetPodwładniKierWidoki(currentEmployee, strukturaHierarchiczna);

        RowCondition condData = new FieldCondition.In("Pracownik", pracownikList.ToArray());
        // An empty period is widened to FromTo.All, so no date limit applies.
        if (pars.Okres == FromTo.Empty)
            condData &= new FieldCondition.Contain("Data", FromTo.All);
        else
            condData &= new FieldCondition.Contain("Data", pars.Okres);
        if (pars.Pracownik != null)
            condData &= new FieldCondition.Equal("Pracownik", pars.Pracownik);


        // Only RejestracjaPracyTworczej has an entry. Any other T makes the dictionary indexer
        // throw KeyNotFoundException.
        var all = new Dictionary<Type, Func<View>>
        {
            [typeof(RejestracjaPracyTworczej)] = () => module.RejPracyTworczej.WgPracownik[condData]
                .CreateView(),
        };
        return all[typeof(T)].Invoke();
    }
}
