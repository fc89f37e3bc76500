/*
 * Drives the store: the opening category and chosen item, moving the item strip by tap and drag,
 * buying with exact or short coins, equipping an owned guitar, leaving back to the map, the coins
 * dialog's pack offer, the upgrade cards and the suit category.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class StoreTests
{
    const string Items = "MAIN/laStore/items";

    [Fact]
    public void AbreEnLasMejorasConElSeisElegido()
    {
        Empezar();
        Toca("MAIN/btn_4");
        Assert.Equal("enStore", Etiqueta());
        Assert.Equal(2, Clip("MAIN/laStore/cat1").currentFrame);
        Assert.Equal(-678, Clip(Items).x);
        // Across these tests the strip's x is -113 times the chosen price index: 6 gives -678, 2
        // gives -226, 8 gives -904 and 3 gives -339.
        Assert.Equal(Precio(1, 6), Texto("MAIN/laStore/precio"));
        Assert.True(GameObject.Find("CamaraShop").GetComponent<Camera>().enabled);
        Assert.False(GameObject.Find("CamaraBackground").GetComponent<Camera>().enabled);
    }

    [Fact]
    public void TocarUnItemLoCentraYMuestraSuPrecio()
    {
        Empezar();
        Toca("MAIN/btn_4", Items + "/item3");
        // Items count from 1 and price indexes from 0: item3 is index 2, as item4 of category 2
        // later equips guitar 3.
        Assert.Equal(-226, Clip(Items).x);
        Assert.Equal(Precio(1, 2), Texto("MAIN/laStore/precio"));
    }

    [Fact]
    public void UnaMejoraConLasMonedasJustasQuedaEnCeroYSeGuarda()
    {
        // Starting with exactly the price of upgrade 6 in category 1 leaves 0 coins and saves
        // amplificador2 as 1.
        Empezar((int)staticVars.precios_store[1, 6]);
        Toca("MAIN/btn_4", "MAIN/buyItem");
        Assert.Equal(0, PlayerPrefs.GetInt("COINS"));
        Assert.Equal("0", Texto("MAIN/coins/t1"));
        Assert.Equal(1, PlayerPrefs.GetInt("amplificador2"));
        Assert.Equal(1, staticVars.amplificador2);
    }

    [Fact]
    public void ConUnaMonedaMenosPideUnaYNoCompra()
    {
        Empezar((int)staticVars.precios_store[1, 6] - 1);
        Toca("MAIN/btn_4", "MAIN/buyItem");
        Assert.True(Clip("MAIN/faltanCoins").visible);
        // One coin short shows a shortfall of 1, and neither the coins nor amplificador2 change.
        Assert.Equal("You need 1 more coins", Texto("MAIN/faltanCoins/descripcionItem"));
        Assert.Equal((int)staticVars.precios_store[1, 6] - 1, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(0, PlayerPrefs.GetInt("amplificador2"));
    }

    [Fact]
    public void UnaGuitarraCompradaSeEquipaGratis()
    {
        Empezar();
        // Marking shop2item3 as bought makes item4 of category 2, guitar index 3, free to equip:
        // coins stay at 0 and EquipSound plays once.
        PlayerPrefs.SetString("shop2item3", "COMPRADO");
        Toca("MAIN/btn_4", "MAIN/laStore/cat2", Items + "/item4", "MAIN/buyItem");
        Assert.Equal(3, staticVars.guitarraEquipada);
        Assert.Equal(3, PlayerPrefs.GetInt("guitarraEquipada"));
        Assert.Equal(2, Clip(Items + "/item4").currentFrame);
        Assert.Equal(1, Clip(Items + "/item1").currentFrame);
        Assert.Equal(1, Sonidos("EquipSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("COINS"));
    }

    [Fact]
    public void SalirVuelveAlMapaDeDondeVino()
    {
        Limpiar();
        staticVars.jugando = true;
        staticVars.traje = 2;
        Program.Escena();
        // With traje 2 set, characterb opens the suits category with item3 (index 2) chosen, and
        // btn_11 returns to the map rather than the menu.
        Toca("MAIN/mapa1", "MAIN/btn_10/characterb");
        Assert.Equal("enStore", Etiqueta());
        Assert.Equal(2, Clip("MAIN/laStore/cat3").currentFrame);
        Assert.Equal(2, Clip(Items + "/item3").currentFrame);
        Assert.Equal(-226, Clip(Items).x);
        Toca("MAIN/btn_11");
        Assert.Equal("enWmap", Etiqueta());
        Assert.False(GameObject.Find("CamaraShop").GetComponent<Camera>().enabled);
        Assert.True(GameObject.Find("piel2").GetComponent<MeshRenderer>().enabled);
        Toca("MAIN/mapa2");
        Assert.Equal(staticVars.nombreCanciones[4], Texto("MAIN/btn_x/s1/t2"));
        Toca("MAIN/upgrades", "MAIN/btn_11");
        Assert.Equal("enWmap", Etiqueta());
    }

    // mensajeCoins picks the smallest pack that covers the shortfall; here guitar 13 costs 60000.
    [Theory]
    [InlineData(54000, 6000)]
    [InlineData(53999, 25000)]
    public void ElDialogoOfreceElPackQueCubreLoQueFalta(int coins, int pack)
    {
        Empezar(coins);
        INAPP.pagar = true;
        Toca("MAIN/btn_4", "MAIN/laStore/cat2", Items + "/item14", "MAIN/buyItem");
        // 54000 coins lack 6000, just covered by the 6000 pack; 53999 lack 6001, one past it, so
        // the 25000 pack is bought because INAPP.pagar is true.
        Assert.Equal("You need " + (60000 - coins) + " more coins", Texto("MAIN/faltanCoins/descripcionItem"));
        Toca("MAIN/faltanCoins/ok");
        Assert.Equal(coins + pack, PlayerPrefs.GetInt("COINS"));
        Assert.False(Clip("MAIN/faltanCoins").visible);
    }

    [Fact]
    public void LasTarjetasSumanGuitarraYMejoras()
    {
        Limpiar();
        staticVars.jugando = true;
        staticVars.guitarraEquipada = 12;
        staticVars.amplificador1 = 1;
        staticVars.pedal2 = 1;
        Program.Escena();
        Toca("MAIN/mapa1");
        // Guitar 12 with amplificador1 and pedal2 owned shows 28%, 5 and 8s on the three cards,
        // and only card 1 shows a count.
        Assert.Equal("28%", Texto("MAIN/upgrades/u1"));
        Assert.Equal("5", Texto("MAIN/upgrades/u2"));
        Assert.Equal("8s", Texto("MAIN/upgrades/u3"));
        Assert.Equal("1", Texto("MAIN/upgrades/u1/cantidad"));
        Assert.False(Clip("MAIN/upgrades/u2/cantidad").visible);
    }

    [Fact]
    public void LosTrajesMuestranCuatroYElArrastreSeDetieneEnElUltimo()
    {
        Empezar();
        Toca("MAIN/btn_4", "MAIN/laStore/cat3");
        // Suits show four items, item1 to item4; item5 onward are hidden.
        Assert.True(Clip(Items + "/item4").visible);
        Assert.False(Clip(Items + "/item5").visible);
        Assert.False(Clip(Items + "/item14").visible);
        Arrastra(Items + "/item1", -2000, 0);
        // A 2000-pixel drag left stops at -339, index 3, the last suit, rather than running past
        // the four items.
        Assert.Equal(-339, Clip(Items).x);
        Assert.Equal(Precio(3, 3), Texto("MAIN/laStore/precio"));
    }

    [Fact]
    public void SoltarTrasArrastrarYTocarElElegidoNoCambianNada()
    {
        Empezar();
        Toca("MAIN/btn_4");
        // Dragging left by 226 moves the strip from -678 (index 6) to -904 (index 8).
        Arrastra(Items + "/item1", -226, 0);
        Assert.Equal(-904, Clip(Items).x);
        Assert.Equal(Precio(1, 8), Texto("MAIN/laStore/precio"));
        int sonidos = Sonidos("selectSound");
        Toca(Items + "/item9");
        Assert.Equal(-904, Clip(Items).x);
        // Tapping item9, already chosen as index 8, neither moves the strip nor plays selectSound.
        Assert.Equal(sonidos, Sonidos("selectSound"));
    }
}
