/*
 * Resets the game's and library's statics, starts the scene and drives it by path. Each tap or
 * drag is followed by 30 frames, so Invokes and level loads finish before a test reads clip
 * labels, texts, sound counts or the logged service calls.
 */
using System.Linq;
using UnityEngine;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game started afresh in the example's scene, and what a player sees of it.
static class Juego
{
    /// <summary>
    /// Every test starts here, because these values are static and survive from one test to the
    /// next; the assembly attribute above turns off parallel runs for the same reason.
    /// </summary>
    public static void Limpiar()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        MovieClipPlayer.cache.Clear();
        Debug.registro.Clear();
        GOOGLE.scores.Clear();
        INAPP.pagar = false;
        ADMOB.videoListo = true;
        Application.loadedLevelName = null;
        AudioListener.volume = 1;
        Time.timeScale = 1;
        staticVars.guitarraEquipada = staticVars.traje = staticVars.numCancion = 0;
        staticVars.pua1 = staticVars.pua2 = staticVars.amplificador1 = staticVars.amplificador2 = staticVars.pedal1 = staticVars.pedal2 = 0;
        staticVars.jugando = staticVars.enFace = false;
        staticVars.tipoPlay = "play";
        staticVars.dificultad = 1;
    }

    /// <summary>
    /// Coins go into PlayerPrefs before Program.Escena so the scene reads them as it starts;
    /// Empezar(1234) shows 1234 on the coin counter.
    /// </summary>
    public static void Empezar(int coins = 0)
    {
        Limpiar();
        PlayerPrefs.SetInt("COINS", coins);
        Program.Escena();
    }

    public static void Toca(params string[] paths)
    {
        foreach (string p in paths)
        {
            Program.Tap(p);
            // At 1/30 s a frame and timeScale 1, 30 frames advance Host time by one second, so
            // Invokes due within that second run.
            Program.Frames(30);
        }
    }

    public static void Arrastra(string path, float dx, float dy)
    {
        Program.Drag(path, dx, dy);
        Program.Frames(30);
    }

    public static MovieClip Clip(string path) { return (MovieClip)Program.Buscar(path); }
    public static string Texto(string path) { return Clip(path).getChildByName<TextField>("texto").text; }
    public static string Etiqueta() { return Clip("MAIN").currentFrameLabel; }
    public static bool EnEscena(string nombre) { return Program.EnElEscenario(nombre); }
    public static int Sonidos(string nombre) { return GameObject.Find(nombre).GetComponent<AudioSource>().veces; }
    // The stand-ins log the services' calls: whether a line starting so was logged, and the last one.
    public static bool Registrado(string inicio) { return Debug.registro.Any(l => l.StartsWith(inicio)); }
    public static string Ultimo(string inicio) { return Debug.registro.LastOrDefault(l => l.StartsWith(inicio)); }
    public static string Precio(int categoria, int item) { return staticVars.precios_store[categoria, item].ToString(); }
}
