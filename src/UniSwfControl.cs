/*
 * Drives the store screen built from named movie clips under MainMC. The category tabs call
 * mostrarStore to reset and lay out the item strip. The buy button calls comprarItem, which
 * charges coins kept in PlayerPrefs and records purchases or the equipped item. A shortfall opens
 * the not-enough-coins dialog through mensajeCoins. State shared across calls lives in fields such
 * as tiposhop (current category), elItem (selected item), minX/maxX (scroll bounds) and mouseDown,
 * plus staticVars and PlayerPrefs keys like COINS and "shop" + category + "item" + index.
 * comprarItem relies on an earlier category tap having set tiposhop and on elItem already holding
 * the selection.
 */
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.text;

public partial class UniSwfControl : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the item strip for category a, 1 to 5. It first resets all 14 item slots to visible
    /// and frame 1 and every category tab to frame 1. The matching case then highlights its tab,
    /// hides unused slots, loads icon frames, sets the scroll bounds and strip position, and
    /// selects a starting item. Any other value of a leaves only the reset.
    /// </summary>
    void mostrarStore(int a)
    {
        // The reset is needed because each category hides a different set of slots and marks a
        // different owned item; without it, hidden slots or highlights from the previous category
        // would carry over.
        for (int u = 1; u <= 14; u++)
        {
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).visible = true;
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).gotoAndStop(1);
        }
        for (int inv = 1; inv <= 5; inv++)
        {
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat" + inv).gotoAndStop(1);
        }
        MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("precioDolar").visible = false;

        // Positions follow a 113-pixel item pitch. In each case minX = maxX - 113 * (visible items
        // - 1), and the strip x is maxX - 113 * the index passed to cambiarItem, so offset and
        // selection stay in step. For example, category 5 shows 7 items, so minX = maxX - 678, and
        // x = maxX - 226 pairs with cambiarItem(2).
        switch (a)
        {
            case 1:
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat1").gotoAndStop(2);
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item13").visible = false;
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item14").visible = false;
                // 1243 = 113 * 11, the offset of the twelfth and last visible item, since item13
                // and item14 are hidden just above.
                minX = maxX - 1243; //SE SUMA LO QUE HAY EN EL X DEL ITEM1, LO QUE HAY QUE SUMAR// TAL CUAL APARECE EN LA ESCENA
                // 678 = 113 * 6, which matches the cambiarItem(6) call on the next line.
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").x = maxX - 678;
                cambiarItem(6); //caemos sobre el 6 para que se inicialice igual que en el 2
                //se cargan los iconos
                for (int u = 1; u <= 12; u++)
                {
                    // Icon frames per category form contiguous runs: 1-12 here, 13-26 for category
                    // 2, 27-30 for category 3, 31-32 for category 4 and 33-39 for category 5.
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).getChildByName<MovieClip>("Icon").gotoAndStop(u);
                }
                break;
            case 2:
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat2").gotoAndStop(2);
                // guitarraEquipada is zero-based while the clips are named from item1, hence the
                // +1; frame 2 marks the equipped guitar. For example, guitarraEquipada 3
                // highlights item4 and puts x at maxX - 339.
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (staticVars.guitarraEquipada + 1)).gotoAndStop(2);
                // 1469 = 113 * 13, the offset of the last of all 14 items.
                minX = maxX - 1469;
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").x = maxX - 113 * staticVars.guitarraEquipada;
                cambiarItem(staticVars.guitarraEquipada);

                for (int u = 1; u <= 14; u++)
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).getChildByName<MovieClip>("Icon").gotoAndStop(u+12);
                }
                break;
            case 3:
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat3").gotoAndStop(2);
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (staticVars.traje + 1)).gotoAndStop(2);
                // Only item1 to item4 stay visible in this category.
                for (int u = 5; u <= 14; u++)
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).visible = false;
                }
                // 339 = 113 * 3, the offset of the fourth and last visible item.
                minX = maxX - 339;
                //inicializar iconos
                for (int u = 1; u <= 4; u++)
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).getChildByName<MovieClip>("Icon").gotoAndStop(u + 26);
                }

                // When irAcomprarCoins is 3, the strip opens on item index 3 with x = maxX - 339
                // to match, instead of on the equipped outfit.
                if (irAcomprarCoins == 3)
                { 
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").x = maxX - 339;//final de x=-339
                    cambiarItem(3); //al ir a comprar coins me lleva a este item el 3
                }
                else
                {
                    // Otherwise the strip opens on the equipped outfit's index, using the same
                    // 113-pixel pitch.
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").x = maxX - 113 * staticVars.traje;
                    cambiarItem(staticVars.traje); 
                }
                break;
            case 4:
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("precioDolar").visible = false;
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat4").gotoAndStop(2);
                for (int u = 3; u <= 14; u++)
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).visible = false;
                }
                // Only two items remain, so minX sits one pitch left of maxX.
                minX = maxX - 113; //el que trae coins
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").x = maxX - 0;
                cambiarItem(0);
                // Ownership is read from the "shop4item" + index keys; clip names are one higher
                // than the index, so shop4item0 marks item1.
                if (PlayerPrefs.GetString("shop4item0") == "COMPRADO")
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item1").gotoAndStop(2);
                }
                if (PlayerPrefs.GetString("shop4item1") == "COMPRADO")
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item2").gotoAndStop(2);
                }
                for (int u = 1; u <= 2; u++)
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).getChildByName<MovieClip>("Icon").gotoAndStop(u+30);
                }
                break;
            case 5:
                // Only category 5 shows precioDolar; the reset above hides it for every other
                // category.
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("precioDolar").visible = true;
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat5").gotoAndStop(2);
                // Starting at 8 leaves item1 to item7 visible.
                for (int y = 8; y <= 14; y++)
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + y).visible = false;
                }
                for (int u = 1; u <= 7; u++)
                {
                    MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + u).getChildByName<MovieClip>("Icon").gotoAndStop(u + 32);
                }
                minX = maxX - 678;
                MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").x = maxX - 226;
                cambiarItem(2);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Category 1 tab handler. It acts only while mouseDown is false, plays the select sound, and
    /// records tiposhop so comprarItem knows the category, then lays out the strip.
    /// </summary>
    void compraU1(CEvent e)
    {
        if (mouseDown)
        {

        }
        else
        {
            GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
            tiposhop = 1;
            mostrarStore(1);
        }
    }

    void compraU2(CEvent e)
    {
        if (mouseDown)
        {

        }
        else
        {
            // When shopInicial is nonzero, the category opens without the select sound.
            if (shopInicial == 0)
            {
                GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
            }
            tiposhop = 2;
            mostrarStore(2);
        }
    }

    void compraU3(CEvent e)
    {
        if (mouseDown)
        {

        }
        else
        {
            // Same silent open as in compraU2 when shopInicial is nonzero.
            if (shopInicial == 0)
            {
                GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
            }
                tiposhop = 3;
            mostrarStore(3);
        }
    }

    void compraU4(CEvent e)
    {
        if (mouseDown)
        {

        }
        else
        {
            GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
            tiposhop = 4;
            mostrarStore(4);
        }
    }

    void compraU5(CEvent e)
    {
        if (mouseDown)
        {

        }
        else
        {
            GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
            tiposhop = 5;
            mostrarStore(5);
        }
    }

    /// <summary>
    /// Buy button handler, dispatched on tiposhop, with elItem as the zero-based index into the
    /// visible strip. It ignores taps while mouseDown is true. Every handled tap ends by refreshing
    /// the selection, the coin display and the store items, even when nothing was bought.
    /// </summary>
    void comprarItem(CEvent e)
    {
        if (mouseDown)
        {
            
        }
        else
        {
            switch (tiposhop)
            {
                case 1:
                    // Having exactly enough coins passes, since the check is balance minus price
                    // >= 0. For example, 300 coins against a price of 300 buys the item, while 299
                    // opens mensajeCoins instead.
                    if ((PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]) >= 0)
                    {
                        GameObject.Find("BuySound").GetComponent<AudioSource>().Play();
                        // Consumables: each even elItem adds 1, and the following odd elItem adds
                        // 3, to the same counter. The counter is kept in staticVars and saved
                        // under a PlayerPrefs key of the same name.
                        switch(elItem)
                        {
                            case 0:
                                staticVars.pua1++;
                                PlayerPrefs.SetInt("pua1", staticVars.pua1);
                                break;
                            case 1:
                                staticVars.pua1+=3;
                                PlayerPrefs.SetInt("pua1", staticVars.pua1);
                                break;
                            case 2:
                                staticVars.pua2++;
                                PlayerPrefs.SetInt("pua2", staticVars.pua2);
                                break;
                            case 3:
                                staticVars.pua2 += 3;
                                PlayerPrefs.SetInt("pua2", staticVars.pua2);
                                break;
                            case 4:
                                staticVars.amplificador1++;
                                PlayerPrefs.SetInt("amplificador1", staticVars.amplificador1);
                                break;
                            case 5:
                                staticVars.amplificador1 += 3;
                                PlayerPrefs.SetInt("amplificador1", staticVars.amplificador1);
                                break;
                            case 6:
                                staticVars.amplificador2++;
                                PlayerPrefs.SetInt("amplificador2", staticVars.amplificador2);
                                break;
                            case 7:
                                staticVars.amplificador2 += 3;
                                PlayerPrefs.SetInt("amplificador2", staticVars.amplificador2);
                                break;
                            case 8:
                                staticVars.pedal1++;
                                PlayerPrefs.SetInt("pedal1", staticVars.pedal1);
                                break;
                            case 9:
                                staticVars.pedal1 += 3;
                                PlayerPrefs.SetInt("pedal1", staticVars.pedal1);
                                break;
                            case 10:
                                staticVars.pedal2++;
                                PlayerPrefs.SetInt("pedal2", staticVars.pedal2);
                                break;
                            case 11:
                                staticVars.pedal2 += 3;
                                PlayerPrefs.SetInt("pedal2", staticVars.pedal2);
                                break;
                        }
                        // Coins are reread from PlayerPrefs and deducted after the counter is
                        // saved. Category 1 items are never marked COMPRADO, so they can be bought
                        // repeatedly.
                        PlayerPrefs.SetInt("COINS", PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]);
                    }
                    else
                    {
                        mensajeCoins((int)staticVars.precios_store[tiposhop, elItem]);
                    }
                    break;
                case 2:
                    // Categories 2 and 3 are one-time purchases keyed "shop" + tiposhop + "item" +
                    // elItem, e.g. shop2item5. Any stored value other than COMPRADO, including an
                    // absent key, counts as not owned.
                    if (PlayerPrefs.GetString("shop" + tiposhop + "item" + elItem) != "COMPRADO")
                    {
                        if ((PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]) >= 0)
                        {
                            GameObject.Find("BuySound").GetComponent<AudioSource>().Play();
                            PlayerPrefs.SetString("shop" + tiposhop + "item" + elItem, "COMPRADO");
                            PlayerPrefs.SetInt("COINS", PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]);
                            // The previously equipped clip is set back to frame 1 before the new
                            // one goes to frame 2. If both are the same item, the second call
                            // leaves it highlighted.
                            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (staticVars.guitarraEquipada + 1)).gotoAndStop(1);
                            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (elItem + 1)).gotoAndStop(2);
                            staticVars.guitarraEquipada = elItem;
                            PlayerPrefs.SetInt("guitarraEquipada", elItem);

                        }
                        else
                        {
                            mensajeCoins((int)staticVars.precios_store[tiposhop, elItem]);
                        }
                    }
                    else
                    {
                        // Already owned: the item is equipped with no charge and no coin check.
                        GameObject.Find("EquipSound").GetComponent<AudioSource>().Play();
                        MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (staticVars.guitarraEquipada + 1)).gotoAndStop(1);
                        MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (elItem + 1)).gotoAndStop(2);
                        staticVars.guitarraEquipada = elItem;
                        PlayerPrefs.SetInt("guitarraEquipada", elItem);
                    }
                    break;
                case 3:
                    if (PlayerPrefs.GetString("shop" + tiposhop + "item" + elItem) != "COMPRADO")
                    {
                        if ((PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]) >= 0)
                        {
                            GameObject.Find("BuySound").GetComponent<AudioSource>().Play();
                            PlayerPrefs.SetString("shop" + tiposhop + "item" + elItem, "COMPRADO");
                            PlayerPrefs.SetInt("COINS", PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]);
                            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (staticVars.traje + 1)).gotoAndStop(1);
                            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (elItem + 1)).gotoAndStop(2);
                            staticVars.traje = elItem;
                            PlayerPrefs.SetInt("traje", elItem);
                        }
                        else
                        {
                            mensajeCoins((int)staticVars.precios_store[tiposhop, elItem]);
                        }


                    }
                    else
                    {
                        GameObject.Find("EquipSound").GetComponent<AudioSource>().Play();
                        MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (staticVars.traje + 1)).gotoAndStop(1);
                        MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (elItem+1)).gotoAndStop(2);
                        staticVars.traje = elItem;
                        PlayerPrefs.SetInt("traje", elItem);
                    }
                    break;
                case 4:
                    // In category 4, only the not-yet-owned branch does anything; an owned item
                    // gets just the shared refresh after the switch.
                    if (PlayerPrefs.GetString("shop" + tiposhop + "item" + elItem) != "COMPRADO")
                    {
                        if ((PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]) >= 0)
                        {
                            GameObject.Find("BuySound").GetComponent<AudioSource>().Play();
                            PlayerPrefs.SetString("shop" + tiposhop + "item" + elItem, "COMPRADO");
                            PlayerPrefs.SetInt("COINS", PlayerPrefs.GetInt("COINS") - (int)staticVars.precios_store[tiposhop, elItem]);
                            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (staticVars.traje + 1)).gotoAndStop(1);
                            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item" + (elItem + 1)).gotoAndStop(2);
                            staticVars.traje = elItem;
                            PlayerPrefs.SetInt("traje", elItem);

                        }
                        else
                        {
                            mensajeCoins((int)staticVars.precios_store[tiposhop, elItem]);
                        }
                    }
                    break;
                case 5:
                    // elItem 0 only plays the select sound. Items 1 to 6 map to coin pack elItem -
                    // 1 and hand off to mandarInap; for example, elItem 3 sets elpackqueSirve to
                    // 2. Any other index does nothing.
                    switch(elItem)
                    {
                        case 0:
                            GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            elpackqueSirve = elItem - 1;
                            mandarInap(null);
                            break;
                    }
                    break;
            }

            // Runs after every category. The coin text is reread from PlayerPrefs so it reflects
            // any deduction made above.
            cambiarItem(elItem);

            MainMC.getChildByName<MovieClip>("coins").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text = PlayerPrefs.GetInt("COINS").ToString();
            updateitemsStore("upgradesd", MainMC);
        }
    }

    /// <summary>
    /// Adds coins to the stored balance, so a negative argument subtracts. It writes the result to
    /// the coin display of MainMC and of quickPlayMC, each only when it exists, then saves it. For
    /// example, 500 stored plus 250 shows 750 on both and stores 750.
    /// </summary>
    void updateCoins(int coins)
    {
        int numextra = PlayerPrefs.GetInt("COINS") + coins;
        if (MainMC != null)
        {
            MainMC.getChildByName<MovieClip>("coins").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text = numextra.ToString();
        }
        if (quickPlayMC != null)
        {
            quickPlayMC.getChildByName<MovieClip>("coins").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text = numextra.ToString();
        }
        PlayerPrefs.SetInt("COINS", numextra);
    }

    /// <summary>
    /// Puts aboutMC on the stage and plays its aboutAux child from the animINI label.
    /// </summary>
    void llamarAbout(CEvent e)
    {
        stage.addChild(aboutMC);
        aboutMC.getChildByName<MovieClip>("aboutAux").gotoAndPlay("animINI");
    }

    /// <summary>
    /// Picks the smallest coin pack that covers the shortfall (faltan = price - COINS), by the coins
    /// of the packs in coinsPacks. For example, a shortfall of 7000 picks pack 1 (25000).
    /// </summary>
    void mensajeCoins(int c)
    {
        // faltan is the shortfall. From comprarItem this is reached only after balance minus price
        // came out negative, so there it is at least 1.
        int faltan = c - PlayerPrefs.GetInt("COINS");
        // Packs are tried in index order, and the first coinsPacks entry that covers faltan wins.
        // If none of the six does, elpackqueSirve keeps whatever value it already held.
        if (coinsPacks[0] - faltan >= 0)
        {
            elpackqueSirve = 0;
        }
        else if (coinsPacks[1] - faltan >= 0)
        {
            elpackqueSirve = 1;
        }
        else if (coinsPacks[2] - faltan >= 0)
        {
            elpackqueSirve = 2;
        }
        else if (coinsPacks[3] - faltan >= 0)
        {
            elpackqueSirve =3;
        }
        else if (coinsPacks[4] - faltan >= 0)
        {
            elpackqueSirve = 4;
        }
        else if (coinsPacks[5] - faltan >= 0)
        {
            elpackqueSirve = 5;
        }

        // The message is Textos.YOU_NEED, then the number, then Textos.MORE_COINS. For example, a
        // price of 1000 with 800 coins puts 200 between the two texts.
        string mensajeA = Textos.YOU_NEED + faltan + Textos.MORE_COINS;
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("descripcionItem").visible = true;
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("tituloItem").visible = true;
        // The dialog offers the ok and video buttons, with cancel hidden.
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("cancel").visible = false;
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("videob").visible = true;
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("ok").visible = true;
        MainMC.getChildByName<MovieClip>("faltanCoins").visible = true;
        // The dialog is shown by making it visible and moving it to x = 0. clickOkCoins and
        // playVideoAdCoins hide it again through visibility alone.
        MainMC.getChildByName<MovieClip>("faltanCoins").x = 0;
        // Listeners are attached each time the dialog is shown: the video button reacts on press
        // (MOUSE_DOWN), the ok button on release (MOUSE_UP).
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("videob").addEventListener(MouseEvent.MOUSE_DOWN, playVideoAdCoins);
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("descripcionItem").getChildByName<TextField>("texto").text = mensajeA;
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("tituloItem").getChildByName<TextField>("texto").text = Textos.NOT_ENOUGHT_COINS;
        MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("ok").addEventListener(MouseEvent.MOUSE_UP, clickOkCoins);
    }

    /// <summary>
    /// Closes the shortfall dialog; its x stays at 0 and only visibility changes.
    /// </summary>
    void clickOkCoins(CEvent e)
    {
        GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
        MainMC.getChildByName<MovieClip>("faltanCoins").visible = false;
    }

    /// <summary>
    /// Starts the video keyed premio2 through poneVideo, then hides the shortfall dialog.
    /// </summary>
    void playVideoAdCoins(CEvent e)
    {
        GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
        poneVideo("premio2");
        MainMC.getChildByName<MovieClip>("faltanCoins").visible = false;
    }

    /// <summary>
    /// Press start: setting mouseDown makes every tap handler in this file ignore events until
    /// subeMouse clears it. The other flags are reset so each press starts from the same state.
    /// </summary>
    void bajaMouse(CEvent e)
    {
        lamovi = false;
        itemCambiado = false;
        mouseDown = true;
        firstScroll = true;
        cambiarItembool = false;
    }

    /// <summary>
    /// Release: clears mouseDown so the category and buy handlers act again.
    /// </summary>
    void subeMouse(CEvent e)
    {
        mouseDown = false;
    }

    
}
