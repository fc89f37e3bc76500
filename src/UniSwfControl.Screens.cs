using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.text;

public partial class UniSwfControl : MonoBehaviour {

	private Stage stage;
	private MovieClip MainMC,hud,quickPlayMC,aboutMC,freeBoosterMC,infoMC;
	private MovieClip newGame,yuisy,options,Store,backWmap;
	private Transform ElSkinActual;
	private Rect bounds;
	private bool eventosAgregados,enranking,enStore,opcionesAgregadas,arrastrando,posibleTouch;
	private bool mouseDown,lamovi,itemCambiado,firstScroll,cambiarItembool;
	// accion: the screen that finMain opens (0 main menu, 1 difficulty, 2 world map, 3 store,
	// 4 ranking, 5 back to quick play, 8 options, 10 a song is loading).
	private int accion,siguienteAccion,irAcomprarCoins,elpackqueSirve,tiposhop=1,elItem,shopInicial,mapa,estadoQuick;
	private float minX,maxX,inicioMouse,inicioPosicion,volumenVideo,escalaVideo;
	private int premioFace=500;
	private int premioVideo=150;
	// The coins of packs 0-5, the tiers of mensajeCoins.
	private static int[] coinsPacks={6000,25000,75000,170000,400000,900000};

	void Start(){
		stage=MovieClipOverlayCameraBehaviour.instance.stage;
		quickPlayMC=new MovieClip("Menu Todo/SWF MAIN/santaMain02.swf:QUICKPLAY");
		aboutMC=new MovieClip("Menu Todo/SWF MAIN/santaMain02.swf:ABOUT");
		aboutMC.getChildByName<MovieClip>("cerrarb").addEventListener(MouseEvent.MOUSE_UP,cerrarAbout);
		freeBoosterMC=new MovieClip("Menu Todo/SWF MAIN/santaMain02.swf:BOOSTER");
		// The lines below look up children of MainMC, so they must stay after Comenzar.
		Comenzar();
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("ok").addEventListener(MouseEvent.MOUSE_UP,mandarInap);
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("cancel").addEventListener(MouseEvent.MOUSE_UP,ocultarFaltanCoins);
		// The store strip stands at its right end, maxX, as the scene places it.
		maxX=MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items").x;
	}

	void Update(){
		// This runs on every frame while the timeline rests on a set-up label. iniciarDificultad,
		// iniciarWmap and iniciarStore each do their work only once, because they check
		// eventosAgregados, set it and then play on.
		switch(MainMC.currentFrameLabel){
			case "mainINI": IniciarMain(); break;
			case "dificultadINI": iniciarDificultad(); break;
			case "wmapINI": iniciarWmap(); break;
			case "scoreINI": rellenaScore(); break;
			case "storeIni": iniciarStore(); break;
		}
		if(enStore){
			MovieClip items=MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("items");
			// A tapped item slides to the centre; slots are 113 apart from maxX.
			if(cambiarItembool){
				cambiarItembool=false;
				// For example, with maxX 300 and elItem 2, the strip moves to x 74.
				items.x=maxX-113*elItem;
				cambiarItem(elItem);
			}
			if(mouseDown){
				if(firstScroll){
					firstScroll=false;
					inicioMouse=Input.mousePosition.x;
					inicioPosicion=items.x;
				}
				// Pointer pixels are divided by scaleX to give clip units. A 60 px drag at scaleX
				// 2 moves the strip 30.
				float dx=(Input.mousePosition.x-inicioMouse)/MainMC.scaleX;
				// Moves of 5 units or less do not start a drag, so a tap still reaches the item's
				// own centring handler.
				if(Mathf.Abs(dx)>5){
					lamovi=true;
				}
				if(lamovi){
					items.x=Mathf.Clamp(inicioPosicion+dx,minX,maxX);
				}
			}else if(lamovi && !itemCambiado){
				// On release after a drag the strip snaps to the nearest slot and selects it.
				itemCambiado=true;
				// For example, with maxX 300 and the strip at x 100: (300-100)/113 is 1.77, which
				// rounds to slot 2 and gives x 74. Slots count from 0.
				elItem=(int)Mathf.Round((maxX-items.x)/113);
				items.x=maxX-113*elItem;
				cambiarItem(elItem);
			}
		}
	}

	private void detener(CEvent e){
		MainMC.stop();
	}

	private void finMain(CEvent e){
		MainMC.stop();
		// An accion with no case here, 10 among them, leaves MainMC stopped where it is.
		switch(accion){
			case 0: MainMC.gotoAndStop("mainINI"); break;
			case 1: MainMC.gotoAndStop("dificultadINI"); break;
			case 2: MainMC.gotoAndStop("wmapINI"); break;
			case 3: MainMC.gotoAndStop("storeIni"); break;
			case 4: MainMC.gotoAndStop("scoreINI"); break;
			case 5: mostrarQuickPlay(); break;
			case 8: MostrarPanelOpciones(); break;
		}
	}

	/// <summary>
	/// Each removal must name the same event type and handler that the listener was added with, or
	/// the listener stays on.
	/// </summary>
	private void removerEventos(){
		MainMC.getChildByName<MovieClip>("fb").removeEventListener(MouseEvent.MOUSE_UP, fbConnect);
		MainMC.getChildByName<MovieClip>("opciones").removeEventListener(MouseEvent.MOUSE_DOWN, clickRanking);
		MainMC.getChildByName<MovieClip>("logrosb").removeEventListener(MouseEvent.MOUSE_DOWN, clickLogros);
		MainMC.getChildByName<MovieClip>("btn_1").removeEventListener(MouseEvent.MOUSE_UP, NewGame);
		MainMC.getChildByName<MovieClip>("btn_2").removeEventListener(MouseEvent.MOUSE_UP, Yuisy);
		MainMC.getChildByName<MovieClip>("btn_3").removeEventListener(MouseEvent.MOUSE_UP, MostrarOpciones);
		MainMC.getChildByName<MovieClip>("btn_4").removeEventListener(MouseEvent.MOUSE_UP, store);
		eventosAgregados=false;
	}

	private void salirMain(int a){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		// finMain reads accion to pick the next screen, so salirMain always sets it together with
		// the outro.
		MainMC.gotoAndPlay("mainMENUstop");
		removerEventos();
		accion=a;
	}
	private void NewGame(CEvent e){
		staticVars.tipoPlay="play";
		salirMain(1);
	}
	private void Yuisy(CEvent e){
		salirMain(4);
	}

	private void iniciarDificultad(){
		if(!eventosAgregados){
			for(int i=1;i<=3;i++){
				MainMC.getChildByName<MovieClip>("dif"+i).addEventListener(MouseEvent.MOUSE_UP,clickDificultad);
			}
			eventosAgregados=true;
			MainMC.play();
		}
	}
	private void clickDificultad(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		// dif1, dif2 and dif3 name the difficulty they choose.
		staticVars.dificultad=int.Parse(((MovieClip)e.currentTarget).name.Substring(3));
		for(int i=1;i<=3;i++){
			MainMC.getChildByName<MovieClip>("dif"+i).removeEventListener(MouseEvent.MOUSE_UP,clickDificultad);
		}
		// The flag is cleared so that the next screen's set-up adds its own listeners.
		eventosAgregados=false;
		accion=2;
		MainMC.gotoAndPlay("dificultadStop");
	}

	private void iniciarWmap(){
		if(!eventosAgregados){
			MainMC.getChildByName<MovieClip>("btn_11").getChildByName<TextField>("texto").text=Textos.BACK;
			MainMC.getChildByName<MovieClip>("btn_11").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=Textos.WORLD_MAP;
			MainMC.getChildByName<MovieClip>("btn_11").addEventListener(MouseEvent.MOUSE_UP,salirWmap);
			for(int i=1;i<=8;i++){
				MainMC.getChildByName<MovieClip>("mapa"+i).addEventListener(MouseEvent.MOUSE_UP,clickMapa);
			}
			eventosAgregados=true;
			MainMC.play();
		}
	}
	private void clickMapa(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		// For example, "mapa7" gives map 7. The buttons are mapa1 to mapa8.
		mapa=int.Parse(((MovieClip)e.currentTarget).name.Substring(4));
		quitaMapas();
		// poneStatsWmap is guarded by the flag that this screen's set-up has just set.
		eventosAgregados=false;
		poneStatsWmap();
	}
	private void salirWmap(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		MainMC.getChildByName<MovieClip>("btn_11").removeEventListener(MouseEvent.MOUSE_UP,salirWmap);
		quitaMapas();
		eventosAgregados=false;
		accion=0;
		MainMC.gotoAndPlay("wmapStop");
	}
	private void quitaMapas(){
		for(int i=1;i<=8;i++){
			MainMC.getChildByName<MovieClip>("mapa"+i).removeEventListener(MouseEvent.MOUSE_UP,clickMapa);
		}
	}

	private void playS(int cancion){
		staticVars.numCancion=cancion;
		staticVars.tipoPlay="play";
		playQuickSong(null);
	}
	private void playS1(CEvent e){ playS(1); }
	private void playS2(CEvent e){ playS(2); }
	private void playS3(CEvent e){ playS(3); }
	private void playS4(CEvent e){ playS(4); }
	private void playS5(CEvent e){ playS(5); }
	private void playS6(CEvent e){ playS(6); }
	private void playS7(CEvent e){ playS(7); }
	private void playS8(CEvent e){ playS(8); }
	private void playS9(CEvent e){ playS(9); }
	private void playS10(CEvent e){ playS(10); }
	private void playS11(CEvent e){ playS(11); }
	private void playS12(CEvent e){ playS(12); }
	private void playS13(CEvent e){ playS(13); }
	private void playS14(CEvent e){ playS(14); }
	private void playS15(CEvent e){ playS(15); }
	private void playS16(CEvent e){ playS(16); }
	private void playS17(CEvent e){ playS(17); }
	private void playS18(CEvent e){ playS(18); }
	private void playS19(CEvent e){ playS(19); }
	private void playS20(CEvent e){ playS(20); }
	private void playS21(CEvent e){ playS(21); }
	private void playS22(CEvent e){ playS(22); }
	private void playS23(CEvent e){ playS(23); }
	private void playS24(CEvent e){ playS(24); }

	/// <summary>
	/// Opens the store on its upgrades from whichever screen is shown, and keeps that screen in
	/// siguienteAccion for volverStore.
	/// </summary>
	private void store(CEvent e){
		// In the quick play branch the store opens at once. The other two branches first play the
		// current screen's outro, and finMain then opens the store through accion 3. On any other
		// screen only tiposhop changes.
		tiposhop=1;
		if(estadoQuick==2){
			GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
			stage.removeChild(quickPlayMC);
			removerEventos();
			siguienteAccion=5;
			MainMC.gotoAndStop("storeIni");
		}else if(MainMC.currentFrameLabel=="enWmap"){
			quitaStats();
			eventosAgregados=false;
			siguienteAccion=2;
			accion=3;
			MainMC.gotoAndPlay("wmapStop");
		}else if(MainMC.currentFrameLabel=="enMain"){
			siguienteAccion=0;
			salirMain(3);
		}
	}
	private void storeGuitars(CEvent e){
		store(e);
		// This is set after store(e), which resets tiposhop to 1. iniciarStore reads it later,
		// from Update.
		tiposhop=2;
	}
	private void storeCharacters(CEvent e){
		store(e);
		tiposhop=3;
	}

	private void iniciarStore(){
		if(!eventosAgregados){
			enStore=true;
			MovieClip laStore=MainMC.getChildByName<MovieClip>("laStore");
			// cat1 to cat5 and item1 to item14 are bound by position to these arrays.
			EventCallback[] categorias={compraU1,compraU2,compraU3,compraU4,compraU5};
			EventCallback[] centrar={centrarItem1,centrarItem2,centrarItem3,centrarItem4,centrarItem5,centrarItem6,centrarItem7,
				centrarItem8,centrarItem9,centrarItem10,centrarItem11,centrarItem12,centrarItem13,centrarItem14};
			MainMC.getChildByName<MovieClip>("btn_11").addEventListener(MouseEvent.MOUSE_UP, volverStore);
			MainMC.getChildByName<MovieClip>("btn_11").getChildByName<TextField>("texto").text=Textos.BACK;
			laStore.getChildByName<MovieClip>("items").addEventListener(MouseEvent.MOUSE_DOWN, bajaMouse);
			// Because the listener is on MainMC, a release over any of its children ends the drag,
			// not just a release over the strip.
			MainMC.addEventListener(MouseEvent.MOUSE_UP, subeMouse);
			for(int i=1;i<=5;i++){
				laStore.getChildByName<MovieClip>("cat"+i).addEventListener(MouseEvent.MOUSE_UP, categorias[i-1]);
			}
			MainMC.getChildByName<MovieClip>("buyItem").addEventListener(MouseEvent.MOUSE_UP, comprarItem);
			for(int i=1;i<=14;i++){
				laStore.getChildByName<MovieClip>("items").getChildByName<MovieClip>("item"+i).addEventListener(MouseEvent.MOUSE_UP, centrar[i-1]);
			}
			MainMC.getChildByName<MovieClip>("coins").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=PlayerPrefs.GetInt("COINS").ToString();
			GameObject.Find("CamaraShop").transform.camera.enabled = true;
			GameObject.Find("CamaraBackground").transform.camera.enabled = false;
			GameObject.Find("ExtraShop").animation.Play("idle");
			// irStore asks for the coin packs, and mandarInap's -2 for the outfits.
			if(irAcomprarCoins==1){
				tiposhop=5;
			}else if(irAcomprarCoins==3){
				tiposhop=3;
			}
			// shopInicial is 1 only while this first category call runs.
			shopInicial=1;
			categorias[tiposhop-1](null);
			shopInicial=0;
			// Clearing the request means later openings follow tiposhop alone.
			irAcomprarCoins=0;
			eventosAgregados=true;
			MainMC.play();
		}
	}

	void cambiarItem(int i){
		elItem=i;
		// The row is the shop type and the column is the 0-based slot.
		MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("precio").getChildByName<TextField>("texto").text=staticVars.precios_store[tiposhop,i].ToString();
		if(tiposhop==5){
			MainMC.getChildByName<MovieClip>("laStore").getChildByName<MovieClip>("precioDolar").getChildByName<TextField>("texto").text="$"+staticVars.precios_store[5,i];
		}
	}

	private void MostrarPanelOpciones(){
		MovieClip panel=MainMC.getChildByName<MovieClip>("panelOP");
		panel.visible=true;
		panel.x=0;
		// For example, a volume of 0.75 is shown as "75%".
		panel.getChildByName<MovieClip>("volume").getChildByName<TextField>("texto").text=(Mathf.Round(AudioListener.volume*100)).ToString()+"%";
		// The flag keeps the listeners from being added again each time the panel opens.
		if(!opcionesAgregadas){
			panel.getChildByName<MovieClip>("menosb").addEventListener(MouseEvent.MOUSE_UP,bajaVolumen);
			panel.getChildByName<MovieClip>("masb").addEventListener(MouseEvent.MOUSE_UP,subeVolumen);
			panel.getChildByName<MovieClip>("resetb").addEventListener(MouseEvent.MOUSE_UP,resetGameplay);
			panel.getChildByName<MovieClip>("aboutb").addEventListener(MouseEvent.MOUSE_UP,llamarAbout);
			panel.getChildByName<MovieClip>("quickb").addEventListener(MouseEvent.MOUSE_UP,clickQuickPlay);
			// backb has two handlers. SacarOpciones is registered first and volverMain second.
			panel.getChildByName<MovieClip>("backb").addEventListener(MouseEvent.MOUSE_UP,SacarOpciones);
			panel.getChildByName<MovieClip>("backb").addEventListener(MouseEvent.MOUSE_UP,volverMain);
			opcionesAgregadas=true;
		}
	}
	private void volverMain(CEvent e){
		MainMC.gotoAndStop("mainINI");
	}
	private void cerrarAbout(CEvent e){
		stage.removeChild(aboutMC);
	}

	private void clickQuickPlay(CEvent e){
		// Quick play keeps its records apart, under the "SQ" keys.
		staticVars.tipoPlay="quick";
		SacarOpciones(e);
		mostrarQuickPlay();
	}
	private void empezarPanel(CEvent e){
		arrastrando=true;
		inicioMouse=Input.mousePosition.y;
		inicioPosicion=quickPlayMC.getChildByName<MovieClip>("panel").y;
		posibleTouch=true;
	}
	private void moverPanel(CEvent e){
		if(arrastrando){
			// The pointer's y grows upwards and the stage's downwards.
			float dy=inicioMouse-Input.mousePosition.y;
			if(Mathf.Abs(dy)>5){
				posibleTouch=false;
			}
			quickPlayMC.getChildByName<MovieClip>("panel").y=Mathf.Clamp(inicioPosicion+dy,bounds.yMin,bounds.yMax);
		}
	}
	private void dejarPanel(CEvent e){
		arrastrando=false;
	}

	private void clickRankingEsp(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		GOOGLE.muestraScore(staticVars.numCancion);
	}
	public void llegaronScores(string[] nombres,int[] scores){
		// Row 1's name is cleared first, so an empty list leaves that row blank.
		MainMC.getChildByName<MovieClip>("scoreList").getChildByName<MovieClip>("U1").getChildByName<MovieClip>("nombreUsuario").getChildByName<TextField>("texto").text=string.Empty;
		// Row i+1 is filled from entry i. scores needs at least as many entries as nombres.
		for(int i=0;i<nombres.Length;i++){
			MovieClip fila=MainMC.getChildByName<MovieClip>("scoreList").getChildByName<MovieClip>("U"+(i+1));
			fila.getChildByName<MovieClip>("lugar").getChildByName<TextField>("texto").text=(i+1).ToString();
			fila.getChildByName<MovieClip>("nombreUsuario").getChildByName<TextField>("texto").text=nombres[i];
			fila.getChildByName<MovieClip>("score").getChildByName<TextField>("texto").text=scores[i].ToString();
		}
	}

	private void fbConnect(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		if(FACEBOOK.conectar()){
			staticVars.enFace=true;
			// Only the first connection ever is rewarded.
			if(!PlayerPrefs.HasKey("facebook")){
				PlayerPrefs.SetInt("facebook",1);
				updateCoins(premioFace);
			}
			MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("gana").visible=false;
			MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("coin").visible=false;
			MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("conectate").getChildByName<TextField>("texto").text="CONNECTED!";
			MainMC.getChildByName<MovieClip>("fb").removeEventListener(MouseEvent.MOUSE_UP, fbConnect);
		}
	}

	/// <summary>
	/// ADMOB's answer when a video ends: "premio2" pays coins, "play" a free booster for the next song.
	/// </summary>
	public void terminoVideo(string tipo){
		// The volume and time scale are put back from volumenVideo and escalaVideo whatever tipo
		// is, including an unknown one.
		AudioListener.volume=volumenVideo;
		Time.timeScale=escalaVideo;
		if(tipo=="premio2"){
			updateCoins(premioVideo);
		}else if(tipo=="play"){
			stage.addChild(freeBoosterMC);
		}
	}

	private void creaPanelInfo(string titulo,string texto,string boton,EventCallback alCerrar){
		// The panel is built once and reused.
		if(infoMC==null){
			infoMC=new MovieClip("Menu Todo/SWF MAIN/santaMain02.swf:INFO");
		}
		infoMC.getChildByName<MovieClip>("tituloItem").getChildByName<TextField>("texto").text=titulo;
		infoMC.getChildByName<MovieClip>("descripcionItem").getChildByName<TextField>("texto").text=texto;
		infoMC.getChildByName<MovieClip>("ok").getChildByName<TextField>("texto").text=boton;
		// The old handler is removed so that the OK button runs only the latest alCerrar.
		infoMC.getChildByName<MovieClip>("ok").removeAllEventListeners(MouseEvent.MOUSE_UP);
		infoMC.getChildByName<MovieClip>("ok").addEventListener(MouseEvent.MOUSE_UP,alCerrar);
		stage.addChild(infoMC);
	}
	private void cerrarPanelInfo(CEvent e){
		stage.removeChild(infoMC);
	}

	private void creaOfferWall(){
		ADMOB.muestraOfferWall();
	}

	/// <summary>
	/// The app store's answer to mandarInap: the dialog closes, and a paid pack adds its coins.
	/// </summary>
	public void compraTerminada(int pack,bool pagado){
		// The dialog closes whether or not the purchase was paid.
		ocultarFaltanCoins(null);
		if(pagado){
			// pack indexes coinsPacks, 0 to 5. For example, pack 2 adds 75000. Any other value
			// throws IndexOutOfRangeException.
			updateCoins(coinsPacks[pack]);
		}
	}
}
