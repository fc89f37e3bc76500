/*
 * Drives the options panel opened by btn_3: volume steps, clearing records through the confirm
 * dialog, the About screen and going back.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class OptionsTests
{
    const string Panel = "MAIN/panelOP";

    [Fact]
    public void ElVolumenBajaYSubeDeDiezEnDiezEntreCeroYCien()
    {
        Empezar();
        Toca("MAIN/btn_3");
        Assert.True(Clip(Panel).visible);
        Assert.Equal("100%", Texto(Panel + "/volume"));
        Toca(Panel + "/menosb", Panel + "/menosb", Panel + "/menosb");
        Assert.Equal("70%", Texto(Panel + "/volume"));
        // Ten more taps from 70% would give -30% if nothing stopped them; reading 0% shows the
        // volume floors at zero, and 12 taps up likewise stop at 100%.
        for (int i = 0; i < 10; i++) Toca(Panel + "/menosb");
        Assert.Equal("0%", Texto(Panel + "/volume"));
        for (int i = 0; i < 12; i++) Toca(Panel + "/masb");
        Assert.Equal("100%", Texto(Panel + "/volume"));
    }

    /// <summary>
    /// ok leaves 0 in both record keys and cancel keeps the 900 set above; either way the dialog
    /// must close.
    /// </summary>
    [Theory]
    [InlineData("ok", 0)]
    [InlineData("cancel", 900)]
    public void ReiniciarBorraLosRecordsSoloSiSeAcepta(string boton, int queda)
    {
        Empezar();
        PlayerPrefs.SetInt("2ScoreS17", 900);
        PlayerPrefs.SetInt("2EstrellasS17", 900);
        Toca("MAIN/btn_3", Panel + "/resetb", "MAIN/faltanCoins/" + boton);
        Assert.Equal(queda, PlayerPrefs.GetInt("2ScoreS17"));
        Assert.Equal(queda, PlayerPrefs.GetInt("2EstrellasS17"));
        Assert.False(Clip("MAIN/faltanCoins").visible);
    }

    [Fact]
    public void AboutSeAbreYSeCierra()
    {
        Empezar();
        Toca("MAIN/btn_3", Panel + "/aboutb");
        Assert.True(EnEscena("ABOUT"));
        Toca("ABOUT/cerrarb");
        Assert.False(EnEscena("ABOUT"));
    }

    [Fact]
    public void VolverLlevaAlMenuConUnSoloJuegoDeBotones()
    {
        Empezar();
        Toca("MAIN/btn_3", Panel + "/backb");
        Assert.Equal("enMain", Etiqueta());
        Assert.False(Clip(Panel).visible);
        // Counting selectSound around one tap checks that btn_1 answers once, not once per button
        // set left over from the options panel.
        int sonidos = Sonidos("selectSound");
        Toca("MAIN/btn_1");
        Assert.Equal(sonidos + 1, Sonidos("selectSound"));
        Assert.Equal("enDificultad", Etiqueta());
    }
}
