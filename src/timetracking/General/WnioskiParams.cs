/*
 * Carries the period and employee filters that a list view reads, plus the session of its Context.
 * WnioskiNetParams adds nothing, but as a separate type it lets a Context hold one of each.
 */
using Soneta.Business;
using Soneta.Kadry;
using Soneta.Types;

namespace dorbenor.timetracking.General;

public class WnioskiParams(Context context)
{
    public Session Session => context.Session;
    public FromTo Okres { get; set; }
    public Pracownik Pracownik { get; set; }
}

public class WnioskiNetParams(Context context) : WnioskiParams(context);
