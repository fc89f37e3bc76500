/*
 * Starts with 1234 coins and checks the main menu's label, texts and that PLAY leads to difficulty
 * selection.
 */
using Xunit;
using static Juego;

public class MenuTests
{
    [Fact]
    public void ElMenuPrincipalArrancaConSusTextosYSusBotones()
    {
        Empezar(1234);
        Assert.Equal("enMain", Etiqueta());
        Assert.Equal("PLAY", Texto("MAIN/btn_1/t1"));
        Assert.Equal("1234", Texto("MAIN/coins/t1"));
        Toca("MAIN/btn_1");
        Assert.Equal("enDificultad", Etiqueta());
    }
}
