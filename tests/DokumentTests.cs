/*
 * Tests Baza.Wczytaj, which loads a document's header and lines by id from either database layout
 * (the first argument true selects GT) for a given warehouse. In the first layout, -1 or the
 * document's own warehouse both load it, while GT accepts only the matching warehouse. When
 * nothing matches, the result keeps the values of a document passed as fourth argument, or has
 * null fields when none is passed.
 */
using System.Linq;
using i_Kontrola;
using Xunit;

public class DokumentTests
{
    /// <summary>
    /// Flattens the lines into "barcode=quantity" pairs in list order, so one assertion checks
    /// order, merging and dropped lines together.
    /// </summary>
    private static string Pozycje(DokumentDoWeryfikacji dok)
    {
        return string.Join(" ", dok.Pozycje.Select(p => p.KodKreskowy + "=" + p.Ilosc));
    }

    [Fact]
    public void NexoLoadsByIdWithAnyOrItsOwnWarehouse()
    {
        foreach (int mag in new[] { -1, 1 })
        {
            DokumentDoWeryfikacji dok = Baza.Wczytaj(false, 1, mag);
            Assert.Equal(1, dok.id_dokumentu);
            Assert.Equal("WZ 1/2026", dok.NrDokumentu);
            Assert.Equal("Jan Kowalski", dok.OsobaKontaktowa);
            Assert.Equal("Wystawiony", dok.Status);
            // One entry per barcode; the product without a barcode is dropped.
            Assert.Equal("5900000000011=2 5900000000028=1 5900000000035=1", Pozycje(dok));
            Assert.Equal("MLOT", dok.Pozycje[0].Symbol);
        }
    }

    [Fact]
    public void NexoWrongWarehouseOrIdKeepsEarlierValues()
    {
        // A missing id, or a wrong warehouse, yields a document with null lines and number.
        Assert.Null(Baza.Wczytaj(false, 999, -1).Pozycje);
        DokumentDoWeryfikacji dok = Baza.Wczytaj(false, 2, 1);
        Assert.Null(dok.Pozycje);
        Assert.Null(dok.NrDokumentu);
        // An earlier document passed in comes back with its values intact, including its three
        // lines.
        dok = Baza.Wczytaj(false, 2, 1, Baza.Wczytaj(false, 1, -1));
        Assert.Equal("WZ 1/2026", dok.NrDokumentu);
        Assert.Equal(3, dok.Pozycje.Count);
    }

    [Fact]
    public void GtLoadsWithItsOwnWarehouseOnly()
    {
        DokumentDoWeryfikacji dok = Baza.Wczytaj(true, 11, 1);
        Assert.Equal("MM 1/2026", dok.NrDokumentu);
        Assert.Equal("Status", dok.Status);
        // Warehouse lines; the product of another kind is left out.
        Assert.Equal("5900000000011=2 5900000000028=1", Pozycje(dok));
        // A commercial line adds the quantity of the line linked to it.
        Assert.Equal("5900000000011=5 5900000000028=1", Pozycje(Baza.Wczytaj(true, 12, 1)));
        // GT rejects another warehouse and, unlike the first layout, also -1.
        Assert.Null(Baza.Wczytaj(true, 11, 2).Pozycje);
        Assert.Null(Baza.Wczytaj(true, 11, -1).Pozycje);
    }
}
