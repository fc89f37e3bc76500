/*
 * Covers the world map: difficulty then map 2, with its songs, saved records and a song's level
 * load, and coming back from a song to the map.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class PlayModeTests
{
    [Fact]
    public void ElMapaDosMuestraSusCancionesDeLaDificultadYCargaLaSexta()
    {
        Empezar();
        PlayerPrefs.SetInt("2ScoreS4", 777);
        PlayerPrefs.SetInt("2EstrellasS4", 1);
        Toca("MAIN/btn_1", "MAIN/dif2");
        Assert.Equal(2, staticVars.dificultad);
        Assert.Equal("enWmap", Etiqueta());
        Toca("MAIN/mapa2");
        // Slot s1 of map 2 shows song 4 and s3 shows song 6, so the map's slots follow its first
        // song in order.
        Assert.Equal(staticVars.nombreCanciones[4], Texto("MAIN/btn_x/s1/t2"));
        Assert.Equal(staticVars.nombreCanciones[6], Texto("MAIN/btn_x/s3/t2"));
        Assert.Equal("777", Texto("MAIN/btn_x/s1/t4"));
        // One star gives frame 2, as two stars give frame 3 in the quick-play list.
        Assert.Equal(2, Clip("MAIN/btn_x/s1").currentFrame);
        MeshRenderer foto = GameObject.Find("fotoLoading").GetComponent<MeshRenderer>();
        Toca("MAIN/btn_x/s3");
        Assert.Equal(6, staticVars.numCancion);
        Assert.Equal("play", staticVars.tipoPlay);
        Assert.True(staticVars.jugando);
        Assert.Equal("GuitarraControl", Application.loadedLevelName);
        Assert.True(foto.enabled);
    }

    [Fact]
    public void AlVolverDeUnaCancionSeAbreElMapaYOtroMapaNoGuardaLosBotonesDelAnterior()
    {
        Limpiar();
        staticVars.jugando = true;
        Program.Escena();
        Assert.Equal("enWmap", Etiqueta());
        Assert.Equal("WORLD MAP", Texto("MAIN/btn_11/t1"));
        Toca("MAIN/mapa2", "MAIN/btn_11", "MAIN/mapa3", "MAIN/btn_x/s1");
        Assert.Equal(7, staticVars.numCancion);
        // Map 3's first slot is song 7, three after map 2's song 4, and a single scene load is
        // counted.
        Assert.Equal(1, UniSWFRuntimeManagerBehaviour.instance._internalSceneLoadCnt);
    }

    [Fact]
    public void AtrasAlElegirMapaVuelveAlMenu()
    {
        Limpiar();
        staticVars.jugando = true;
        Program.Escena();
        Toca("MAIN/btn_11");
        Assert.Equal("enMain", Etiqueta());
        Toca("MAIN/mapa1");
        Assert.Equal("enMain", Etiqueta());
        // From the main menu, mapa1 changes nothing: the label stays and slot s1 has no song name.
        Assert.Equal("", Texto("MAIN/btn_x/s1/t2"));
    }
}
