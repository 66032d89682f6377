/*
 * Builds list views by row type. Creative-work registrations are filtered by the OkresDzien period
 * and an optional employee. Log entries of the core AutoTask with symbol CR are filtered by Data.
 */
using System;
using System.Collections.Generic;
using dorbenor.timetracking.copyright.Model;
using dorbenor.timetracking.Core;
using dorbenor.timetracking.General;
using dorbenor.timetracking.Helper;
using Soneta.Business;
using Soneta.Types;


namespace dorbenor.timetracking.copyright.UI;

public class StandardViewInfo<T> : StandardBaseViewInfo<T> where T : IRow
{
    protected override View ViewCreate(WnioskiParams pars)
    {
        var module = TimeTrackingCopyRightModule.GetInstance(pars.Session);
        var moduleCore = TimeTrackingCoreModule.GetInstance(pars.Session);

        // Two conditions are kept because registrations are filtered on OkresDzien and the task
        // log on Data. An empty period becomes FromTo.All in both.
        var condOkresDzien = RowCondition.Empty;
        if (pars.Okres == FromTo.Empty)
            condOkresDzien &= new FieldCondition.Contain("OkresDzien", FromTo.All);
        else
            condOkresDzien &= new FieldCondition.Contain("OkresDzien", pars.Okres);
        
        if (pars.Pracownik != null)
            condOkresDzien &= new FieldCondition.Equal("Pracownik", pars.Pracownik);

        // The CR task is looked up before T is examined, so the lookup runs even when only
        // registrations are requested.
        var autotask = moduleCore.AutoTasks.WgSymbol["CR"];
        
        var condData = RowCondition.Empty;
        if (pars.Okres == FromTo.Empty)
            condData &= new FieldCondition.Contain("Data", FromTo.All);
        else
            condData &= new FieldCondition.Contain("Data", pars.Okres);
        
        // The employee filter applies only to registrations, not to the AutoTask log. Any T other
        // than the two mapped types throws KeyNotFoundException.
        var all = new Dictionary<Type, Func<View>>
        {
            [typeof(RejestracjaPracyTworczej)] = () => module.RejPracyTworczej.WgPracownik[condOkresDzien].CreateView(),
            [typeof(AutoTask)] = () => moduleCore.AutoTasksLog.WgAutoTask[autotask][condData].CreateView()
        };
        return all[typeof(T)].Invoke();
    }
}
