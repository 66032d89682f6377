using Soneta.Business;

namespace dorbenor.timetracking.copyright.Model;

/// <summary>
/// Tests expect Ustawienia() to return this same row on every call.
/// </summary>
public class TimeTrackingCrConfig : Row;
