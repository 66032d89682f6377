/*
 * Lists the registration kinds, the request statuses and how far down the structure a manager's
 * view reaches. Values are numbered from 0 in order, so a TypStruktury stored as 0 means
 * Bezpośrednia.
 */
namespace dorbenor.timetracking.Enums;

public enum TypWnioskuCr
{
    Standardowa,
    Rozszerzona,
    Plik
}

public enum StatusWniosku
{
    DoAkceptacji,
    Zaakceptowany,
    Anulowany,
    ZatwierdzonaKadry,
    WyliczenieSystemowe
}

public enum TypStruktury
{
    Bezpośrednia,
    Wszystkie
}
