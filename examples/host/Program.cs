/*
 * Runs the same scenarios as the tests on a fresh Host and prints the rows each one returns, so
 * the behaviour can be seen without a test runner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorbenor.timetracking.copyright.Model;
using dorbenor.timetracking.copyright.UI;
using dorbenor.timetracking.Core;
using dorbenor.timetracking.General;
using dorbenor.timetracking.host;
using Soneta.Business;
using Soneta.Types;

var host = new Host();
var r = host.Rejestracje;
Console.WriteLine("tab: " + Pokaż(host.Zakładka(host.Podwładny)));
Console.WriteLine($"settings: #{host.Ustawienia().ID}, same row: {host.Ustawienia() == host.Ustawienia()}");
// The first three registrations are one of each kind, so this shows the lookup from workflow to
// registration for all three kinds.
Console.WriteLine("workflow: " + Pokaż(r[..3].Select(x => (Row)host.Workflow(x.WFWorkflow).RejestracjaPracyTworczej)));
var anulowanie = host.Workflow();
Console.WriteLine("to cancel: " + Pokaż(anulowanie.GetListAnulowanieRejestracjaPracyTworczej()));
// Read before any choice, so it shows the value for a workflow that has not yet picked a
// registration.
var przedWyborem = anulowanie.AnulowanieRejestracjaPracyTworczej;
anulowanie.AnulowanieRejestracjaPracyTworczej = r[0];
// Added between the two choices, so the printed count shows what choosing a second registration
// does to the session's verifiers.
host.Session.Verifiers.Add("verifier");
anulowanie.AnulowanieRejestracjaPracyTworczej = r[1];
Console.WriteLine($"cancel: none chosen: {przedWyborem == null}, after two choices: {Pokaż(r[..2])}, manager: #{r[1].AnulowanieKierownik.ID}, " +
    $"verifiers: {host.Session.Verifiers.Count}, get: {Pokaż((Row)anulowanie.AnulowanieRejestracjaPracyTworczej)}, IsReadOnly: {anulowanie.IsReadOnlyAnulowanieWniosek}, IsVisibility: {anulowanie.IsVisibilityPracownik}");
var listaKierownika = new KierownikNetViewInfo<RejestracjaPracyTworczej>();
var net = new WnioskiNetParams(host.Context);
Console.Write("manager, direct: " + Pokaż(host.Lista(listaKierownika, net)));
// Changes the session's single config object. The same net params are set again, so this flag is
// the only difference between the two manager lists.
host.Session.TimeTrackingCoreConfig().StrukturaCr = true;
Console.WriteLine("; whole structure: " + Pokaż(host.Lista(listaKierownika, net)));
Console.WriteLine("employee: " + Pokaż(host.Lista(new PracownikNetViewInfo<RejestracjaPracyTworczej>(), net)));
var tenMiesiąc = new WnioskiParams(host.Context) { Okres = new FromTo(Date.Today.FirstDayMonth(), Date.Today) };
Console.WriteLine("standard, this month: " + Pokaż(host.Lista(new StandardViewInfo<RejestracjaPracyTworczej>(), tenMiesiąc)));
// Default params leave Okres empty and Pracownik null.
Console.WriteLine("CR log: " + Pokaż(host.Lista(new StandardViewInfo<AutoTask>(), new WnioskiParams(host.Context))));

// Formats a registration as its ID, kind and status, and any other row as its ID alone, joined by
// commas. Because of params, a single row can be passed as well as a view.
static string Pokaż(params IEnumerable<Row> rows) =>
    string.Join(", ", rows.Select(row => row is RejestracjaPracyTworczej r ? $"#{r.ID} {r.TypCr} {r.StatusWniosku}" : $"#{row.ID}"));
