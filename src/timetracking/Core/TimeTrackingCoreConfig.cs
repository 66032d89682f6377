/*
 * Holds core settings in a plain object kept by the core module and reached from a Session through
 * an extension. TypStruktury is stored as an int and converted to the enum on demand.
 */
using dorbenor.timetracking.Enums;
using Soneta.Business;

namespace dorbenor.timetracking.Core;

public class TimeTrackingCoreConfig
{
    public bool StrukturaCr { get; set; }
    public int TypStruktury { get; set; }
}

public static class TimeTrackingCoreConfigExtensions
{
    public static TimeTrackingCoreConfig TimeTrackingCoreConfig(this Session session) => TimeTrackingCoreModule.GetInstance(session).Config;
    /// <summary>
    /// A plain cast: 0 gives Bezpośrednia, 1 gives Wszystkie, and any other number gives an unnamed
    /// enum value without error.
    /// </summary>
    public static TypStruktury ToTypStruktury(this int value) => (TypStruktury)value;
}
