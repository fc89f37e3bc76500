/*
 * Reports scores before the scene starts, then checks the eight ranking rows, sorted by score and
 * blank after the last, and which leaderboards are requested.
 */
using Xunit;
using static Juego;

public class RankingTests
{
    [Theory]
    [InlineData(3)]
    [InlineData(0)]
    public void LasFilasMuestranLosMejoresEnOrdenYElRestoVacias(int reportados)
    {
        Limpiar();
        string[] jugadores = { "ana", "beto", "carla" };
        int[] scores = { 500, 9000, 1200 };
        for (int i = 0; i < reportados; i++) GOOGLE.reportaScore(jugadores[i], scores[i]);
        Program.Escena();
        Toca("MAIN/btn_2");
        Assert.Equal("enScore", Etiqueta());
        string[] esperados = reportados == 0 ? new string[0] : new[] { "1 beto 9000", "2 carla 1200", "3 ana 500" };
        for (int u = 1; u <= 8; u++)
        {
            string fila = "MAIN/scoreList/U" + u;
            string visto = (Texto(fila + "/lugar") + " " + Texto(fila + "/nombreUsuario") + " " + Texto(fila + "/score")).Trim();
            // With 3 reported, beto 9000 ranks ahead of carla 1200 and ana 500; rows 4 to 8, and
            // every row when none are reported, read as empty after Trim.
            Assert.Equal(u <= esperados.Length ? esperados[u - 1] : "", visto);
        }
        Toca("MAIN/btn_b");
        Assert.Equal("enMain", Etiqueta());
    }

    [Fact]
    public void LosTablerosPedidosSonTodosYElDeLaCancion()
    {
        Empezar();
        Toca("MAIN/opciones");
        // The general leaderboard from MAIN/opciones is logged with -1.
        Assert.Equal("GOOGLE: leaderboard -1", Ultimo("GOOGLE: leaderboard"));
        Toca("MAIN/logrosb");
        Assert.True(Registrado("GOOGLE: achievements"));
        Toca("MAIN/btn_3", "MAIN/panelOP/quickb", "QUICKPLAY/panel/p4/s1/t2/fondo", "QUICKPLAY/info/rankingb");
        // Song 10 is p4/s1, the first slot of page 4.
        Assert.Equal("GOOGLE: leaderboard 10", Ultimo("GOOGLE: leaderboard"));
    }
}
