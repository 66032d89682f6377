/*
 * Builds the employee's web view of their own creative-work registrations, using
 * PracownikPodstawowy as the WgPracownik key.
 */
using System;
using System.Collections.Generic;
using dorbenor.timetracking.copyright.Model;
using dorbenor.timetracking.General;
using Soneta.Business;

namespace dorbenor.timetracking.copyright.UI;

public class PracownikNetViewInfo<T> : PracownikNetBaseViewInfo<T> where T : IRow
{
    protected override View ViewCreate(WnioskiNetParams pars)
    {
        var module = TimeTrackingCopyRightModule.GetInstance(pars.Session);
        // T chooses the view. RejestracjaPracyTworczej is the only type mapped, and any other type
        // throws KeyNotFoundException.
        var all = new Dictionary<Type, Func<View>>
        {
            [typeof(RejestracjaPracyTworczej)] = () => module.RejPracyTworczej.WgPracownik[PracownikPodstawowy]
                .CreateView(),
        };
        return all[typeof(T)].Invoke();
    }
}
