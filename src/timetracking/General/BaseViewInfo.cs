/*
 * Provides three base view infos that hook CreateView in their constructor. When a view is
 * requested, each fetches its parameters from the request's Context by exact type and passes them
 * to the subclass's ViewCreate. The standard base looks up WnioskiParams, while the manager and
 * employee bases look up WnioskiNetParams. The employee base first resolves the logged-in employee
 * so that ViewCreate can use it.
 */
using dorbenor.timetracking.Helper;
using Soneta.Business;
using Soneta.Kadry;

namespace dorbenor.timetracking.General;

public abstract class StandardBaseViewInfo<T> : ViewInfo where T : IRow
{
    protected StandardBaseViewInfo() => CreateView += (_, args) => args.View = ViewCreate(args.Context.Get<WnioskiParams>());
    protected abstract View ViewCreate(WnioskiParams pars);
}

public abstract class KierownikNetBaseViewInfo<T> : ViewInfo where T : IRow
{
    protected KierownikNetBaseViewInfo() => CreateView += (_, args) => args.View = ViewCreate(args.Context.Get<WnioskiNetParams>());
    protected abstract View ViewCreate(WnioskiNetParams pars);
}

public abstract class PracownikNetBaseViewInfo<T> : ViewInfo where T : IRow
{
    protected PracownikNetBaseViewInfo() => CreateView += (_, args) =>
    {
        PracownikPodstawowy = KierownikHelper.PracownikZalogowany(args.Context.Session);
        args.View = ViewCreate(args.Context.Get<WnioskiNetParams>());
    };

    /// <summary>
    /// Set again on each view request before ViewCreate runs, and null until the first request.
    /// </summary>
    protected Pracownik PracownikPodstawowy { get; private set; }
    protected abstract View ViewCreate(WnioskiNetParams pars);
}
