// Stand-in for enova365's Soneta.Types: the date and the period.
using System;

namespace Soneta.Types;

public readonly record struct Date(DateTime Value) : IComparable
{
    public Date(int year, int month, int day) : this(new DateTime(year, month, day)) { }

    public static Date Today => new(DateTime.Today);
    public Date AddMonths(int months) => new(Value.AddMonths(months));
    public Date FirstDayMonth() => new(Value.Year, Value.Month, 1);
    public int CompareTo(object other) => Value.CompareTo(((Date)other).Value);
}

public readonly record struct FromTo(Date From, Date To)
{
    public static FromTo Empty => default;
    public static FromTo All => new(default, new Date(9999, 12, 31));
    public bool Contains(Date date) => From.CompareTo(date) <= 0 && date.CompareTo(To) <= 0;
}
