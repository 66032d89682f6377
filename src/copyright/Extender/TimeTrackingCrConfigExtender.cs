/*
 * Gives the module's TimeTrackingCrConfig row and creates and adds one when the table is empty.
 */
using System.Linq;
using dorbenor.timetracking.copyright.Model;
using Soneta.Business;

namespace dorbenor.timetracking.Extender;

public class TimeTrackingCrConfigExtender
{
    [Context]
    public Session Session { get; set; }

    [Context]
    public Context Context { get; set; }
  

    public TimeTrackingCrConfig TimeTrackingConfig
    {
        get
        {
            // The lookup and the possible insert run in the transaction from Session.Logout(true).
            // It is committed before returning, so a row added here is kept in the session. When
            // several rows exist, the first is used.
            using (var transaction = Session.Logout(true))
            {
                var config = TimeTrackingCopyRightModule.GetInstance(Session).TimeTracCrConf.Cast<TimeTrackingCrConfig>()
                    .FirstOrDefault();

                if (config == null)
                {
                    config = new TimeTrackingCrConfig();
                    TimeTrackingCopyRightModule.GetInstance(Session).TimeTracCrConf.AddRow(config);
                }

                transaction.Commit();
                return config;
            }
        }
    }
}
