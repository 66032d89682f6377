// Stand-in for enova365's Soneta.Kadry: employees and the HR module.
using Soneta.Business;

namespace Soneta.Kadry;

public class Pracownik : Row
{
    public Pracownik Kierownik { get; set; }
}

public class PracHistoria : Row
{
    public Pracownik Pracownik { get; set; }
}

public class KadryModule(Session session) : Module
{
    public Table<Pracownik> Pracownicy { get; } = new(session);
}

public static class KadryExtensions
{
    public static KadryModule GetKadry(this Session session) => Module.GetInstance<KadryModule>(session);
}
