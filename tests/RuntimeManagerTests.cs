/*
 * Checks the uniSWF runtime manager across level loads: unused swf assets are unloaded unless a
 * shared asset manager exists, preloaded ones are not counted, a second manager is logged, and new
 * characters rebuild the font texture once.
 */
using System.Linq;
using UnityEngine;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;
using Xunit;
using static Juego;

public class RuntimeManagerTests
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void UnSwfSinUsarEnLaEscenaNuevaSeDescargaSalvoConElGestorCompartido(bool compartido)
    {
        Limpiar();
        UniSWFRuntimeManagerBehaviour.instance._dev_unloadUnusedSwfAssets = true;
        new MovieClip("a/uno.swf:A");
        Application.LoadLevel("otra");
        // One frame is enough because the load asked for by LoadLevel runs at the end of
        // Host.Frame.
        Program.Frames(1);
        if (compartido) new GameObject().AddComponent<UniSWFSharedAssetManagerBehaviour>();
        new MovieClip("a/dos.swf:B");
        // After the level change and a new clip, uno.swf is unloaded and logged without a shared
        // manager, and kept in the cache with one.
        Assert.Equal(!compartido, Registrado("uniSWF unloaded 1 swf assets"));
        Assert.Equal(compartido, MovieClipPlayer.cache.ContainsKey("a/uno.swf"));
        Assert.Equal(1, UniSWFRuntimeManagerBehaviour.instance._internalLastSceneLoadCnt);
    }

    [Fact]
    public void AlCambiarDeEscenaCuentaLosSwfSinUsarMenosLosPrecargados()
    {
        Limpiar();
        UniSWFRuntimeManagerBehaviour.instance.enableSceneChangeUnloadWarning = true;
        GameObject compartido = new GameObject();
        Object.DontDestroyOnLoad(compartido);
        compartido.AddComponent<UniSWFSharedAssetManagerBehaviour>().preloadedSwfs = new[] { "a/uno.swf" };
        new MovieClip("a/uno.swf:A");
        new MovieClip("a/dos.swf:B");
        new MovieClip("a/tres.swf:C");
        Application.LoadLevel("otra");
        Program.Frames(1);
        // Three swfs are loaded and uno.swf is preloaded by the kept shared manager, so 3 - 1 = 2
        // are counted as unused; with only the warning on, all 3 stay cached.
        Assert.True(Registrado("uniSWF found 2 un-used swf assets"));
        Assert.Equal(3, MovieClipPlayer.cache.Count);
    }

    [Fact]
    public void UnSegundoGestorSeAnota()
    {
        Limpiar();
        Assert.NotNull(UniSWFRuntimeManagerBehaviour.instance);
        Assert.False(Registrado("Multiple"));
        new GameObject().AddComponent<UniSWFRuntimeManagerBehaviour>();
        Assert.True(Registrado("Multiple UniSWFRuntimeManagerBehaviour's detected"));
    }

    [Fact]
    public void LetrasNuevasEnPantallaRehacenLaFuenteUnaVez()
    {
        Limpiar();
        new GameObject().AddComponent<MovieClipOverlayCameraBehaviour>();
        Assert.NotNull(UniSWFRuntimeManagerBehaviour.instance);
        Sprite s = (Sprite)MovieClipOverlayCameraBehaviour.instance.stage.addChild(new Sprite { name = "S" });
        s.getChildByName<TextField>("texto").text = "\u00e9\u00e8\u00ea";
        // Three new accented characters must raise the font change count by exactly one over three
        // frames.
        int antes = UnityTTFBitmapTextField.cambiosDeFuente;
        Program.Frames(3);
        Assert.Equal(antes + 1, UnityTTFBitmapTextField.cambiosDeFuente);
    }
}
