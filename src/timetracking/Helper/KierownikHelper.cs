/*
 * Answers the structure questions the views need: who is logged in, who reports directly to a
 * manager, and who an employee's manager is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Soneta.Business;
using Soneta.Kadry;

namespace dorbenor.timetracking.Helper;

public static class KierownikHelper
{
    public static Pracownik PracownikZalogowany(Session session) =>
        session.GetKadry().Pracownicy[((Pracownik)session.Login.WebUserInstance.Host).ID];

    public static List<Pracownik> GetPodwładniLista(Pracownik kierownik) =>
        kierownik.Session.GetKadry().Pracownicy.Where(pracownik => pracownik.Kierownik == kierownik).ToList();

    public static Pracownik GetKierownik(Pracownik pracownik, bool wymagany) =>
        pracownik.Kierownik ?? (wymagany ? throw new InvalidOperationException() : null);
}
