/*
 * Checks coin rewards: the first Facebook connection, a rewarded video restoring volume and
 * timeScale, a song's booster video, the no-video panel, an unpaid pack and the offer wall.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class RewardsTests
{
    [Fact]
    public void SoloLaPrimeraConexionAFacebookPaga()
    {
        Empezar(100);
        Toca("MAIN/fb");
        Assert.True(staticVars.enFace);
        // 100 starting coins plus the connection reward make 600, so the reward is 500.
        Assert.Equal(600, PlayerPrefs.GetInt("COINS"));
        Assert.Equal("600", Texto("MAIN/coins/t1"));
        Assert.Equal("CONNECTED!", Texto("MAIN/fb/conectate"));
        Assert.False(Clip("MAIN/fb/gana").visible);
        // Host.Reset leaves PlayerPrefs alone, so the second scene starts from the 600 already
        // saved and a new connection adds nothing.
        Host.Reset();
        staticVars.enFace = false;
        Program.Escena();
        Assert.Equal("CONNECT", Texto("MAIN/fb/conectate"));
        Toca("MAIN/fb");
        Assert.Equal(600, PlayerPrefs.GetInt("COINS"));
    }

    [Fact]
    public void ElVideoPagaYDevuelveVolumenYTiempo()
    {
        Empezar();
        AudioListener.volume = 0.6f;
        Toca("MAIN/btn_4", "MAIN/buyItem", "MAIN/faltanCoins/videob");
        // From 0 coins the video pays 150, and the volume of 0.6 and timeScale of 1 are back
        // afterwards.
        Assert.Equal(150, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(0.6f, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Clip("MAIN/faltanCoins").visible);
    }

    [Fact]
    public void ElVideoDeUnaCancionDaElBoosterQueSeQuitaAlJugar()
    {
        Empezar();
        Toca("MAIN/btn_3", "MAIN/panelOP/quickb", "QUICKPLAY/panel/p1/s1/t2/fondo", "QUICKPLAY/info/videob");
        Assert.True(EnEscena("BOOSTER"));
        Toca("QUICKPLAY/info/playb");
        Assert.False(EnEscena("BOOSTER"));
    }

    [Fact]
    public void SinVideoListoSaleElPanelYSuOkLoCierra()
    {
        Empezar();
        // With no video ready, the INFO panel opens instead, the volume stays at 1 and no coins
        // are paid.
        ADMOB.videoListo = false;
        Toca("MAIN/btn_4", "MAIN/buyItem", "MAIN/faltanCoins/videob");
        Assert.True(EnEscena("INFO"));
        Assert.Equal("REWARD!", Texto("INFO/tituloItem"));
        Assert.Equal(1, AudioListener.volume);
        Toca("INFO/ok");
        Assert.False(EnEscena("INFO"));
        Assert.Equal(0, PlayerPrefs.GetInt("COINS"));
    }

    [Fact]
    public void UnPackSinPagarNoDaMonedasYCierraElDialogo()
    {
        Empezar(10);
        Toca("MAIN/btn_4", "MAIN/laStore/cat5");
        Assert.Equal("$" + Precio(5, 2), Texto("MAIN/laStore/precioDolar"));
        Toca("MAIN/buyItem");
        // INAPP.pagar is false after Limpiar, so the purchase does not complete and the 10 coins
        // stay.
        Assert.Equal(10, PlayerPrefs.GetInt("COINS"));
        Assert.False(Clip("MAIN/faltanCoins").visible);
    }

    [Fact]
    public void LasMonedasAbrenElMuroDeOfertas()
    {
        Empezar();
        Toca("MAIN/coins");
        Assert.True(Registrado("ADMOB: offer wall"));
    }
}
