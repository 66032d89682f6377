/*
 * Shows the creative-work registrations of the employee from the current PracHistoria context.
 */
using dorbenor.timetracking.copyright.Model;
using Soneta.Business;
using Soneta.Business.App;
using Soneta.Kadry;

namespace dorbenor.timetracking.Extender;

public class RejestracjaPracyTworczejExtender
{
    [Context]
    public Session Session { get; set; }

    [Context] 
    public Login Login { get; set; }

    [Context]
    public PracHistoria PracHistoria { get; set; }

    public ViewInfo View()
    {
        var _info = new ViewInfo();
        // The view is built only when CreateView fires, and the module's WgPracownik index then
        // narrows the rows to PracHistoria.Pracownik.
        _info.CreateView += (_, args) =>
        {
            var module = TimeTrackingCopyRightModule.GetInstance(Session);
            args.View = module.RejPracyTworczej.WgPracownik[PracHistoria.Pracownik]
                .CreateView();
        };

        return _info;
    }
}
