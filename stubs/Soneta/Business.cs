// Stand-in for enova365's Soneta.Business: sessions, modules, tables, keys and views, in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Soneta.Business.App;
using Soneta.Types;

namespace Soneta.Business;

public class ContextAttribute : Attribute;

public interface ISessionable
{
    Session Session { get; }
}

public interface IRow;

public abstract class Row : IRow
{
    public int ID { get; internal set; }
    public Session Session { get; internal set; }
}

public abstract class Module
{
    public static T GetInstance<T>(ISessionable context) where T : Module
    {
        var modules = context.Session.Modules;
        if (!modules.TryGetValue(typeof(T), out var module))
            modules[typeof(T)] = module = (Module)Activator.CreateInstance(typeof(T), context.Session);
        return (T)module;
    }
}

public class Session : ISessionable
{
    internal Dictionary<Type, Module> Modules { get; } = new();
    Session ISessionable.Session => this;
    public Login Login { get; set; }
    public Verifiers Verifiers { get; } = new();
    public Transaction Logout(bool editMode) => new();
}

public class Verifiers : List<object>
{
    public new Enumerator GetEnumerator() => new List<object>(this).GetEnumerator();
}

/// <summary>
/// Commit and Dispose do nothing in this stub, and Logout ignores editMode, so row changes take
/// effect at once. In enova365, changes made in a transaction are applied on Commit and dropped on
/// Dispose without it.
/// </summary>
public class Transaction : IDisposable
{
    public void Commit() { }
    public void Dispose() { }
}

public class Context(Session session) : ISessionable
{
    readonly Dictionary<Type, object> items = new();
    public Session Session => session;
    public void Set(object item) => items[item.GetType()] = item;
    public T Get<T>() => (T)items.GetValueOrDefault(typeof(T));
}

public class Table<T>(Session session) : List<T> where T : Row
{
    public new T this[int id] => Find(row => row.ID == id);

    public void AddRow(T row)
    {
        row.ID = Count + 1;
        row.Session = session;
        Add(row);
    }
}

public class Key<T>(IEnumerable<T> rows, string field = null) : List<T>(rows) where T : Row
{
    public Key<T> this[object value] => this[new FieldCondition.Equal(field, value)];
    public Key<T> this[RowCondition condition] => new(this.Where(condition.Test));
    public View CreateView() => new(this, this);
}

public class UniqueKey<T>(IEnumerable<T> rows, string field) : Key<T>(rows, field) where T : Row
{
    public new T this[object value] => base[value].FirstOrDefault();
}

public class RowCondition(Func<IRow, bool> test)
{
    public static readonly RowCondition Empty = new(_ => true);
    public bool Test(IRow row) => test(row);
    public static RowCondition operator &(RowCondition a, RowCondition b) => new(row => a.Test(row) && b.Test(row));
    public static RowCondition operator |(RowCondition a, RowCondition b) => new(row => a.Test(row) || b.Test(row));
}

public static class FieldCondition
{
    static object Field(IRow row, string name) => row.GetType().GetProperty(name).GetValue(row);

    public class Equal(string field, object value) : RowCondition(row => Equals(Field(row, field), value));

    public class GreaterEqual(string field, IComparable value) : RowCondition(row => value.CompareTo(Field(row, field)) <= 0);

    public class In(string field, object[] values) : RowCondition(row => values.Contains(Field(row, field)));

    public class Contain(string field, FromTo period) : RowCondition(row => period.Contains((Date)Field(row, field)));
}

public class View : List<Row>
{
    public View(IEnumerable key, IEnumerable<Row> rows) : base(rows) { }
}

public class ViewInfo
{
    public event EventHandler<CreateViewEventArgs> CreateView;

    public View GetView(Context context)
    {
        var args = new CreateViewEventArgs(context);
        CreateView?.Invoke(this, args);
        return args.View;
    }
}

public class CreateViewEventArgs(Context context) : EventArgs
{
    public Context Context => context;
    public View View { get; set; }
}
