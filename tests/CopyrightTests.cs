using dorbenor.timetracking.copyright.Model;
using dorbenor.timetracking.copyright.UI;
using dorbenor.timetracking.Core;
using dorbenor.timetracking.Enums;
using dorbenor.timetracking.General;
using dorbenor.timetracking.host;
using Soneta.Types;
using Xunit;

namespace dorbenor.timetracking.tests;

public class CopyrightTests
{
    readonly Host host = new();
    RejestracjaPracyTworczej[] r => host.Rejestracje;

    [Fact]
    public void ZakładkaPracownika() => Assert.Equal(r[..4], host.Zakładka(host.Podwładny));

    [Fact]
    public void UstawieniaToJedenWiersz() => Assert.Same(host.Ustawienia(), host.Ustawienia());

    [Fact]
    public void RejestracjaWorkflowKażdegoRodzaju()
    {
        foreach (var rejestracja in r[..3])
            Assert.Same(rejestracja, host.Workflow(rejestracja.WFWorkflow).RejestracjaPracyTworczej);
        // A new workflow has no registration linked.
        Assert.Null(host.Workflow().RejestracjaPracyTworczej);
    }

    [Fact]
    public void DoAnulowaniaPodwładnychOdPoczątkuZeszłegoMiesiąca() =>
        Assert.Equal(r[..2], host.Workflow().GetListAnulowanieRejestracjaPracyTworczej());

    [Fact]
    public void AnulowanieWybranejPrzywracaPoprzednią()
    {
        var extender = host.Workflow();
        Assert.Null(extender.AnulowanieRejestracjaPracyTworczej);
        extender.AnulowanieRejestracjaPracyTworczej = r[0];
        // Choosing r[0] cancels it and records on it the extender's workflow and the logged-in
        // Kierownik.
        Assert.Equal((StatusWniosku.Anulowany, extender.Workflow, host.Kierownik), (r[0].StatusWniosku, r[0].AnulowanieWFWorkflow, r[0].AnulowanieKierownik));
        host.Session.Verifiers.Add(new object());
        // Choosing another registration gives r[0] back its earlier status and empties the
        // session's verifiers.
        extender.AnulowanieRejestracjaPracyTworczej = r[1];
        Assert.Equal(StatusWniosku.Zaakceptowany, r[0].StatusWniosku);
        Assert.Empty(host.Session.Verifiers);
        Assert.Same(r[1], extender.AnulowanieRejestracjaPracyTworczej);
        Assert.False(extender.IsReadOnlyAnulowanieWniosek || extender.IsVisibilityPracownik);
    }

    [Fact]
    public void BezWyboruNicNieAnulowane_FlagiWgStatusu()
    {
        var extender = host.Workflow();
        extender.AnulowanieRejestracjaPracyTworczej = r[2];
        // The status is changed after the choice, to one for which both flags are expected to be
        // true.
        r[2].StatusWniosku = StatusWniosku.ZatwierdzonaKadry;
        Assert.True(extender.IsReadOnlyAnulowanieWniosek && extender.IsVisibilityPracownik);
        // Clearing the choice restores Zaakceptowany, the status r[2] had when it was chosen, not
        // the one set afterwards.
        extender.AnulowanieRejestracjaPracyTworczej = null;
        Assert.Equal(StatusWniosku.Zaakceptowany, r[2].StatusWniosku);
        Assert.False(extender.IsReadOnlyAnulowanieWniosek || extender.IsVisibilityPracownik);
    }

    [Fact]
    public void KierownikWgStrukturyOkresuIPracownika()
    {
        var info = new KierownikNetViewInfo<RejestracjaPracyTworczej>();
        var config = host.Session.TimeTrackingCoreConfig();
        Assert.Equal(r[..4], host.Lista(info, new WnioskiNetParams(host.Context)));
        // Wszystkie adds PodwładnyPodwładnego's r[4] to the direct list.
        config.TypStruktury = (int)TypStruktury.Wszystkie;
        Assert.Equal(r[..5], host.Lista(info, new WnioskiNetParams(host.Context)));
        config.TypStruktury = (int)TypStruktury.Bezpośrednia;
        // With StrukturaCr on, r[4] is still expected although TypStruktury is back to
        // Bezpośrednia. A one-day period of today keeps only the registrations dated this month.
        config.StrukturaCr = true;
        Assert.Equal([r[0], r[3], r[4]], host.Lista(info, new WnioskiNetParams(host.Context) { Okres = new FromTo(Date.Today, Date.Today) }));
        // The Pracownik filter narrows the list to Podwładny's four registrations.
        Assert.Equal(r[..4], host.Lista(info, new WnioskiNetParams(host.Context) { Pracownik = host.Podwładny }));
    }

    [Fact]
    public void PracownikWidziSwoje() =>
        Assert.Equal(r[5..], host.Lista(new PracownikNetViewInfo<RejestracjaPracyTworczej>(), new WnioskiNetParams(host.Context)));

    [Fact]
    public void ListaWgOkresuIPracownika()
    {
        var info = new StandardViewInfo<RejestracjaPracyTworczej>();
        var początek = Date.Today.FirstDayMonth();
        Assert.Equal(r, host.Lista(info, new WnioskiParams(host.Context)));
        // The period covers only the first day of this month. The four registrations of this month
        // have that day as OkresDzien, while their Data is today.
        Assert.Equal([r[0], r[3], r[4], r[5]], host.Lista(info, new WnioskiParams(host.Context) { Okres = new FromTo(początek, początek) }));
        Assert.Equal(r[4..5], host.Lista(info, new WnioskiParams(host.Context) { Pracownik = host.PodwładnyPodwładnego }));
    }

    [Fact]
    public void LogZadaniaCrWgOkresu()
    {
        var info = new StandardViewInfo<AutoTask>();
        // Empty params give both CR entries and not the XX one; a period of today keeps only the
        // entry dated today.
        Assert.Equal(host.Log, host.Lista(info, new WnioskiParams(host.Context)));
        Assert.Equal(host.Log[..1], host.Lista(info, new WnioskiParams(host.Context) { Okres = new FromTo(Date.Today, Date.Today) }));
    }
}
