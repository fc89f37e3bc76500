/*
 * Opens the quick-play list from the options panel with a record saved for song 5, then checks the
 * 21 listed songs, a song's info, dragging, playing, going back twice and the logged service calls
 * in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

public class QuickPlayTests
{
    const string Lista = "QUICKPLAY/panel";

    static void AbrirQuickPlay()
    {
        Empezar();
        PlayerPrefs.SetInt("1ScoreSQ5", 4321);
        PlayerPrefs.SetInt("1EstrellasSQ5", 2);
        Toca("MAIN/btn_3", "MAIN/panelOP/quickb");
    }

    [Fact]
    public void LaListaMuestraVeintiunCancionesConSusRecordsDeQuickPlay()
    {
        AbrirQuickPlay();
        Assert.True(EnEscena("QUICKPLAY"));
        Assert.NotEqual("play", staticVars.tipoPlay);
        // Songs go three to a page: song n sits on page (n+2)/3, slot (n-1)%3+1, so song 8 is
        // p3/s2 and song 21 is p7/s3.
        for (int n = 1; n <= 21; n++)
            Assert.Equal(staticVars.nombreCanciones[n], Texto(Lista + "/p" + ((n + 2) / 3) + "/s" + ((n - 1) % 3 + 1) + "/t2"));
        // Song 5 is p2/s2; its 4321 record and 2 stars (frame 3) come from the keys set in
        // AbrirQuickPlay.
        Assert.Equal("4321", Texto(Lista + "/p2/s2/t4"));
        Assert.Equal(3, Clip(Lista + "/p2/s2").currentFrame);
    }

    [Fact]
    public void TocarUnaCancionAbreSuInfo()
    {
        AbrirQuickPlay();
        Toca(Lista + "/p3/s2/t2/fondo");
        Assert.True(Clip("QUICKPLAY/info").visible);
        Assert.Equal(staticVars.nombreCanciones[8], Texto("QUICKPLAY/info/tituloSong"));
        Assert.Equal(8, staticVars.numCancion);
        Assert.Equal("ADMOB: banner on", Ultimo("ADMOB: banner"));
    }

    [Fact]
    public void ArrastrarLaListaNoAbreNingunaCancion()
    {
        AbrirQuickPlay();
        // Dragging by dy -200 leaves the list at y 200 and must not count as a tap on song 8.
        Arrastra(Lista + "/p3/s2/t2/fondo", 0, -200);
        Assert.False(Clip("QUICKPLAY/info").visible);
        Assert.Equal(200, Clip(Lista).y);
    }

    [Fact]
    public void JugarTrasAbrirOtraCancionCargaLaUltima()
    {
        AbrirQuickPlay();
        // Song 8 is opened and closed before song 21 is opened, so playing must use the last song
        // chosen.
        Toca(Lista + "/p3/s2/t2/fondo", "QUICKPLAY/btn_11", Lista + "/p7/s3/t2/fondo", "QUICKPLAY/info/playb");
        Assert.Equal("GuitarraControl", Application.loadedLevelName);
        Assert.True(staticVars.jugando);
        Assert.Equal(21, staticVars.numCancion);
    }

    [Fact]
    public void DosVecesAtrasLlevanALasOpciones()
    {
        AbrirQuickPlay();
        Toca(Lista + "/p3/s2/t2/fondo", "QUICKPLAY/btn_11");
        Assert.False(Clip("QUICKPLAY/info").visible);
        Assert.True(EnEscena("QUICKPLAY"));
        Toca("QUICKPLAY/btn_11");
        Assert.False(EnEscena("QUICKPLAY"));
        Assert.True(Clip("MAIN/panelOP").visible);
        Assert.Equal("mainEND", Etiqueta());
    }

    [Fact]
    public void OtraVisitaYOtraCancionNoRepitenLosBotones()
    {
        AbrirQuickPlay();
        Toca("QUICKPLAY/btn_11", "MAIN/btn_3", "MAIN/panelOP/quickb");
        // Keeps the log length so only the calls made by the next four taps are compared, in
        // order.
        int inicio = Debug.registro.Count;
        Toca(Lista + "/p3/s2/t2/fondo", Lista + "/p7/s3/t2/fondo", "QUICKPLAY/info/rankingb", "QUICKPLAY/coins");
        // After a second visit each song opened logs one line and one banner, showing no duplicate
        // handlers, and rankingb asks for song 21's leaderboard.
        Assert.Equal(new[] { "el num 3 y la cancion 2", "ADMOB: banner on", "el num 7 y la cancion 3", "ADMOB: banner on",
            "GOOGLE: leaderboard 21", "ADMOB: offer wall" }, Debug.registro.Skip(inicio));
        Toca("QUICKPLAY/btn_11");
        Assert.False(Clip("QUICKPLAY/info").visible);
        Assert.True(EnEscena("QUICKPLAY"));
    }

    [Fact]
    public void AlVolverDeUnaCancionRapidaSeAbreLaLista()
    {
        Limpiar();
        staticVars.jugando = true;
        staticVars.tipoPlay = "quick";
        Program.Escena();
        Assert.True(EnEscena("QUICKPLAY"));
        Assert.Equal(staticVars.nombreCanciones[21], Texto(Lista + "/p7/s3/t2"));
        Assert.False(staticVars.jugando);
    }
}
