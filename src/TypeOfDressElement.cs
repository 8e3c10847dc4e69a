/*
 * Element categories numbered by declaration order, from KapeKose at 0 to Hrana at 28. Inserting a
 * member shifts every later value, which changes the meaning of any integers already stored.
 */
using UnityEngine;

public enum TypeOfDressElement
{
    KapeKose = 0,
    Oci,
    Naocare,
    Kostimi,
    Krzna,
    Outfits,
    KanvasiDnevna,
    KonzoleDnevna,
    PodoviDnevna,
    TepisiDnevna,
    ZidoviDnevna,
    KuhinjskiElementi,
    Frizideri,
    ProzoriKuhinja,
    Stoljnjaci,
    ZidoviKuhinja,
    Lavaboi,
    Kade,
    PodoviKupatilo,
    TepisiKupatilo,
    ZidoviKupatilo,
    Lampe,
    Kreveti,
    ZidoviSpavaca,
    Posteljine,
    SlikeSpavaca,
    ColoringBooks,
    GameStones,
    Hrana

}
