/*
 * Collects the employees a manager may see in views: the direct subordinates and, with
 * TypStruktury.Wszystkie, their subordinates too, level by level through recursion.
 */
using System.Collections.Generic;
using System.Linq;
using dorbenor.timetracking.Enums;
using dorbenor.timetracking.Helper;
using Soneta.Kadry;

namespace dorbenor.timetracking.General;

public static class StrukturaWniosek
{
    public static List<Pracownik> GetPodwładniKierWidoki(Pracownik kierownik, TypStruktury typStruktury)
    {
        var podwładni = KierownikHelper.GetPodwładniLista(kierownik);
        if (typStruktury == TypStruktury.Wszystkie)
            podwładni.AddRange(podwładni.SelectMany(pracownik => GetPodwładniKierWidoki(pracownik, typStruktury)).ToList());
        return podwładni;
    }
}
