/*
 * Runs the store screen and the coin popup of the SWF-driven menu. mandarInap is the confirm
 * handler of the "faltanCoins" popup and picks its action from the shared field elpackqueSirve:
 * negative codes hide the popup, open the store, wipe saved progress or quit, and any other value
 * starts an in-app purchase. updateitemsStore totals the bonuses of the equipped guitar and owned
 * accessories onto a stat card. volverStore leaves the store by undoing its listeners and camera
 * switch. The centrarItemN handlers turn item clicks into zero-based indices and raise the shared
 * flags for changing the selected item.
 */
using UnityEngine;
using LibUniSWF;
using pumpkin.text;
using pumpkin.display;
using pumpkin.events;
using pumpkin.media;
using LibUniSWF.utils;

public partial class UniSwfControl : MonoBehaviour {

    /// <summary>
    /// Hiding the popup always does two things: it sets visible to false and moves x to -800, off
    /// the stage. Every branch except -20 and the purchase branch does this.
    /// </summary>
    void mandarInap(CEvent e) {

        GameObject.Find("selectSound").GetComponent<AudioSource>().Play();

        // The code -1 only dismisses the popup.
        if (elpackqueSirve == -1) {
            MainMC.getChildByName<MovieClip>("faltanCoins").visible = false;
            MainMC.getChildByName<MovieClip>("faltanCoins").x = -800;
        } else if (elpackqueSirve == -2) {
            MainMC.getChildByName<MovieClip>("faltanCoins").visible = false;
            MainMC.getChildByName<MovieClip>("faltanCoins").x = -800;
            // The code -2 jumps the main clip to the "storeIni" frame and turns on the shop camera
            // in place of the background camera. volverStore turns these back off.
            MainMC.gotoAndStop("storeIni");
            irAcomprarCoins = 3;
			GameObject.Find("CamaraShop").transform.camera.enabled = true;
			GameObject.Find("CamaraBackground").transform.camera.enabled = false;
			GameObject.Find("ExtraShop").animation.Play("idle");
		}
		else if(elpackqueSirve == -3){
			MainMC.getChildByName<MovieClip>("faltanCoins").visible = false;
			MainMC.getChildByName<MovieClip>("faltanCoins").x = -800;
			// The code -3 resets saved progress. For each i from 1 to 3 it zeroes 24 score keys,
			// 24 star keys and seven video flags, so i=2 and j=17 clear "2ScoreS17" and
			// "2EstrellasS17". With scoreTotal that makes 166 PlayerPrefs writes.
			PlayerPrefs.SetInt("scoreTotal", 0);
			for(int i = 1; i <= 3; i++){
				for (int j = 1; j <= 24; j++) {
					PlayerPrefs.SetInt(i+"ScoreS" + j, 0);
					PlayerPrefs.SetInt(i+"EstrellasS" + j, 0);
				}
				PlayerPrefs.SetInt(i+"VIDEO1MOSTRADO",0);
				PlayerPrefs.SetInt(i+"VIDEO2MOSTRADO",0);
				PlayerPrefs.SetInt(i+"VIDEO3MOSTRADO",0);
				PlayerPrefs.SetInt(i+"VIDEO4MOSTRADO",0);
				PlayerPrefs.SetInt(i+"VIDEO5MOSTRADO",0);
				PlayerPrefs.SetInt(i+"VIDEO6MOSTRADO",0);
				PlayerPrefs.SetInt(i+"VIDEO7MOSTRADO",0);
			}
		}
		else if(elpackqueSirve == -20){
			// Application.Quit closes the built player and has no effect inside the editor.
			Application.Quit ();
		}
		
		else {
			// For a purchase, the same popup is reused as a status message. Only the description
			// is shown, and the title, cancel, ok and videob children are hidden before the popup
			// is placed back at x = 0.
			MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("descripcionItem").visible = true;
            MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("tituloItem").visible = false;
            MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("cancel").visible = false;
            MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("ok").visible = false;
            MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("videob").visible = false;
            MainMC.getChildByName<MovieClip>("faltanCoins").visible = true;
            MainMC.getChildByName<MovieClip>("faltanCoins").x = 0;
            MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("descripcionItem").getChildByName<TextField>("texto").text = Textos.CONECTING_APPSTORE;
            // The purchase gets this component and the raw pack code held in elpackqueSirve.
            INAPP.comprar(this, elpackqueSirve);
        }
    }

    /// <summary>
    /// Dismisses the popup the same way as the -1 code, with a console print added.
    /// </summary>
    void ocultarFaltanCoins(CEvent e) {
        GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
        print("ME LLAMARON!!");
        MainMC.getChildByName<MovieClip>("faltanCoins").visible = false;
        MainMC.getChildByName<MovieClip>("faltanCoins").x = -800;
    }

    /// <summary>
    /// Fills the stat card named tarjeta: u1 shows the percentage bonus d, u2 the count bonus f,
    /// u3 the extra seconds. e starts at a base of 10 so only the part above 10 is shown. For
    /// example, guitar 12 with amplificador1 and pedal2 gives d = .25 + .03 = .28 ("28%"), f = 5
    /// and e = 10 + 4 + 4 = 18 ("8s").
    /// </summary>
    void updateitemsStore(string tarjeta, MovieClip mc) {
        // d is a fraction shown as a percentage, f is a count, and e is in seconds.
        float d = 0;
        int e = 10;
        int f = 0;

        // Guitar values with no case here, such as 7 or 8, add no bonus. Accessories still apply.
        switch (staticVars.guitarraEquipada) {
            case 1:
                f = 1;
                break;
            case 2:
                f = 3;
                break;
            case 3:
                f = 5;
                break;
            case 4:
                d = .1f;
                break;
			case 5:
                d = .15f;
                break;
			case 6:
                d = .25f;
                break;
            case 9:
                e = e + 4;
                break;
            case 10:
                f = 1;
                d = .1f;
                break;
            case 11:
                f = 3;
                d = .15f;
                break;
            case 12:
                f = 5;
                d = .25f;
                e = e + 4;
                break;
            case 13:
                d = .5f;
                break;
        }
        // Each accessory adds a fixed bonus once its owned count is at least 1. Owning more copies
        // does not raise the bonus. The extra copies only show up in the quantity badges below.
        if (staticVars.pua1 >= 1) {
            f++;
        }
        if (staticVars.pua2 >= 1) {
            f = f + 3;
        }
        if (staticVars.amplificador1 >= 1) {
            d = d + .03f;
        }
        if (staticVars.amplificador2 >= 1) {
            d = d + .07f;
        }
        if (staticVars.pedal1 >= 1) {
            e = e + 2;
        }
        if (staticVars.pedal2 >= 1) {
            e = e + 4;
        }

        // All three panels are made visible first, so a panel hidden on an earlier call comes back
        // when its value is nonzero again.
        mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u1").visible = true;
        mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u2").visible = true;
        mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u3").visible = true;

        // d stays exactly 0 only when nothing added to it, so an exact float comparison is enough
        // here.
        if (d == 0) {
            mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u1").visible = false;
        } else {
            mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u1").getChildByName<TextField>("texto").text = (d * 100).ToString() + "%";
        }
        
        if (f == 0) {
            mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u2").visible = false;
        } else {
            mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u2").getChildByName<TextField>("texto").text = f.ToString();
        }
        // Because e starts at 10, only seconds above that base count as a bonus.
        if (e <= 10) {
            mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u3").visible = false;
        } else {
            mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u3").getChildByName<TextField>("texto").text = (e - 10).ToString() + "s";
        }

		//dibujo CANTIDADES
		int cantX = 0;
		// Each counter sums owned quantities, paired with the panel of the matching bonus:
		// amplifiers go to u1, picks to u2 and pedals to u3. For example, pua1=2 and pua2=1 give
		// cantRapidez = 3.
		int cantRapidez = 0;
		int cantTiempo = 0;

		if (staticVars.pua1 >= 1) {
			cantRapidez=cantRapidez+staticVars.pua1;
		}
		if (staticVars.pua2 >= 1) {
			cantRapidez=cantRapidez+staticVars.pua2;
		}
		if (staticVars.amplificador1 >= 1) {
			cantX=cantX+staticVars.amplificador1;
		}
		if (staticVars.amplificador2 >= 1) {
			cantX=cantX+staticVars.amplificador2;
		}
		if (staticVars.pedal1 >= 1) {
			cantTiempo=cantTiempo+staticVars.pedal1;
		}
		if (staticVars.pedal2 >= 1) {
			cantTiempo=cantTiempo+staticVars.pedal2;
		}

		
		// The badges are hidden first so that a badge left over from an earlier call disappears
		// when its count drops to 0.
		mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u1").getChildByName<MovieClip>("cantidad").visible=false;
		mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u2").getChildByName<MovieClip>("cantidad").visible=false;
		mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u3").getChildByName<MovieClip>("cantidad").visible=false;

		// A nonzero count makes both its panel and its badge visible. Any nonzero count also means
		// the matching bonus above was nonzero, so the panel was already visible.
		if(cantX!=0){
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u1").visible=true;
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u1").getChildByName<MovieClip>("cantidad").visible=true;
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u1").getChildByName<MovieClip>("cantidad").getChildByName<TextField>("texto").text=cantX.ToString();
		}
		if(cantRapidez!=0){
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u2").visible=true;
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u2").getChildByName<MovieClip>("cantidad").visible=true;
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u2").getChildByName<MovieClip>("cantidad").getChildByName<TextField>("texto").text=cantRapidez.ToString();
		}
		if(cantTiempo!=0){
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u3").visible=true;
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u3").getChildByName<MovieClip>("cantidad").visible=true;
			mc.getChildByName<MovieClip>(tarjeta).getChildByName<MovieClip>("u3").getChildByName<MovieClip>("cantidad").getChildByName<TextField>("texto").text=cantTiempo.ToString();
		}
    }

    /// <summary>
    /// The handler does nothing while mouseDown is true. Each removal must pass the same handler
    /// that was added, or the listener stays attached.
    /// </summary>
    void volverStore(CEvent e) {
        if (!mouseDown) {
            enStore = false;
            GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
            MainMC.getChildByName<MovieClip>("btn_11").removeEventListener(MouseEvent.MOUSE_UP, volverStore);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").removeEventListener(MouseEvent.MOUSE_DOWN, bajaMouse);
            MainMC.removeEventListener(MouseEvent.MOUSE_UP, subeMouse);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat1").removeEventListener(MouseEvent.MOUSE_UP, compraU1);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat2").removeEventListener(MouseEvent.MOUSE_UP, compraU2);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat3").removeEventListener(MouseEvent.MOUSE_UP, compraU3);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat4").removeEventListener(MouseEvent.MOUSE_UP, compraU4);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("cat5").removeEventListener(MouseEvent.MOUSE_UP, compraU5);
            MainMC.getChildByName<MovieClip>("buyItem").removeEventListener(MouseEvent.MOUSE_UP, comprarItem);

            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item1").removeEventListener(MouseEvent.MOUSE_UP, centrarItem1);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item2").removeEventListener(MouseEvent.MOUSE_UP, centrarItem2);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item3").removeEventListener(MouseEvent.MOUSE_UP, centrarItem3);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item4").removeEventListener(MouseEvent.MOUSE_UP, centrarItem4);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item5").removeEventListener(MouseEvent.MOUSE_UP, centrarItem5);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item6").removeEventListener(MouseEvent.MOUSE_UP, centrarItem6);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item7").removeEventListener(MouseEvent.MOUSE_UP, centrarItem7);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item8").removeEventListener(MouseEvent.MOUSE_UP, centrarItem8);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item9").removeEventListener(MouseEvent.MOUSE_UP, centrarItem9);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item10").removeEventListener(MouseEvent.MOUSE_UP, centrarItem10);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item11").removeEventListener(MouseEvent.MOUSE_UP, centrarItem11);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item12").removeEventListener(MouseEvent.MOUSE_UP, centrarItem12);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item13").removeEventListener(MouseEvent.MOUSE_UP, centrarItem13);
            MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").getChildByName<MovieClip>("item14").removeEventListener(MouseEvent.MOUSE_UP, centrarItem14);

			// This reverses the camera switch made on entering the store and returns ExtraShop to
			// its "idle0" animation.
			GameObject.Find("CamaraShop").transform.camera.enabled = false;
			GameObject.Find("CamaraBackground").transform.camera.enabled = true;
            GameObject.Find("ExtraShop").animation.Play("idle0");

            // Clearing eventosAgregados lets the store listeners be added again the next time the
            // store opens.
            eventosAgregados = false;
            
            MainMC.gotoAndPlay("storeStop");
            // On leaving, accion takes the value held in siguienteAccion.
            accion = siguienteAccion;
            // The skin object is found by name from the costume number, and its renderer is turned
            // back on.
            ElSkinActual = GameObject.Find("piel" + staticVars.traje).transform;
            ElSkinActual.renderer.enabled = true;

            // The guitar object name joins the guitar and costume numbers, so guitar 12 with
            // costume 3 looks up "12s3".
            GameObject.Find(staticVars.guitarraEquipada.ToString() + "s" + staticVars.traje).transform.renderer.enabled = true;
        }
    }

    /// <summary>
    /// The handlers centrarItem1 to centrarItem14 map clips item1 to item14 to indices 0 to 13.
    /// </summary>
    void centrarItem1(CEvent e) {
        centrarItem(0);
    }

    void centrarItem2(CEvent e) {
        centrarItem(1);
    }

    void centrarItem3(CEvent e) {
        centrarItem(2);
    }

    void centrarItem4(CEvent e) {
        centrarItem(3);
    }

    void centrarItem5(CEvent e) {
        centrarItem(4);
    }

    void centrarItem6(CEvent e) {
        centrarItem(5);
    }

    void centrarItem7(CEvent e) {
        centrarItem(6);
    }

    void centrarItem8(CEvent e) {
        centrarItem(7);
    }

    void centrarItem9(CEvent e) {
        centrarItem(8);
    }

    void centrarItem10(CEvent e) {
        centrarItem(9);
    }

    void centrarItem11(CEvent e) {
        centrarItem(10);
    }

    void centrarItem12(CEvent e) {
        centrarItem(11);
    }

    void centrarItem13(CEvent e) {
        centrarItem(12);
    }

    void centrarItem14(CEvent e) {
        centrarItem(13);
    }

    /// <summary>
    /// Clicks are ignored while lamovi is true. Clicking the item already selected does nothing.
    /// Any other click plays the sound, stores the new index in elItem, sets cambiarItembool and
    /// clears itemCambiado.
    /// </summary>
    void centrarItem(int i) {
        if (!lamovi) {
            if (i != elItem) {
                GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
				itemCambiado=false;
                cambiarItembool = true;
                elItem = i;
            }
        }
    }
}
