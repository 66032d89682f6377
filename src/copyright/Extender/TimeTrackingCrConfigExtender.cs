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
            using (var transaction = Session.Logout(true))
            {
                var tmp = TimeTrackingCopyRightModule.GetInstance(Session).TimeTracCrConf.Cast<TimeTrackingCrConfig>()
                    .FirstOrDefault();

                if (tmp == null)
                {
                    tmp = new TimeTrackingCrConfig();
                    TimeTrackingCopyRightModule.GetInstance(Session).TimeTracCrConf.AddRow(tmp);
                }

                transaction.Commit();
                return tmp;
            }
        }
    }
}
