/*
 * Runs the main menu of a Flash-style movie clip: it builds the root clip and HUD, wires button
 * listeners for each screen, fills the score list, steps the volume, and opens the quick-play song
 * picker and its per-song info panel. The score and main screens follow one pattern. A handler
 * guarded by eventosAgregados attaches listeners once and plays the timeline, and the exit handler
 * plays to a stop label, sets accion, removes listeners and clears the flag. Frame scripts
 * registered in Comenzar call detener and finMain at labelled frames. The quick-play depth lives
 * in estadoQuick (0 closed, 1 song list, 2 song info), and backQuickPlay walks it back one step at
 * a time.
 */
using UnityEngine;
using pumpkin.interfaces;
using pumpkin.geom;
using pumpkin.display;
using pumpkin.events;
using pumpkin.external;
using pumpkin.tween;
using pumpkin.text;

public partial class UniSwfControl : MonoBehaviour {


	/// <summary>
	/// Prepares the score screen once per visit, since eventosAgregados blocks a second run until
	/// volverRank clears it. The rows are blanked first, so stale entries never show. Then a
	/// loading text goes into the first row's name, and GOOGLE.pideScores is asked for 8 entries
	/// with this as the receiver.
	/// </summary>
	private void rellenaScore(){
		if(eventosAgregados==false){
			enranking=true;
			MainMC.getChildByName<MovieClip>("btn_9").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=Textos.RANK;
			// i runs from 1 through 8, covering rows U1 to U8, which matches the 8 passed to
			// pideScores.
			for(int i=1;i<9;i++){
				MainMC.getChildByName<MovieClip>("scoreList").getChildByName<MovieClip>("U"+i).getChildByName<MovieClip>("lugar").getChildByName<TextField>("texto").text=string.Empty;
				MainMC.getChildByName<MovieClip>("scoreList").getChildByName<MovieClip>("U"+i).getChildByName<MovieClip>("nombreUsuario").getChildByName<TextField>("texto").text=string.Empty;
				MainMC.getChildByName<MovieClip>("scoreList").getChildByName<MovieClip>("U"+i).getChildByName<MovieClip>("score").getChildByName<TextField>("texto").text=string.Empty;
			}
			// volverRank removes this listener, so each visit attaches it exactly once.
			MainMC.getChildByName<MovieClip>("btn_b").addEventListener(MouseEvent.MOUSE_UP, volverRank);
			MainMC.getChildByName<MovieClip>("btn_b").getChildByName<TextField>("texto").text=Textos.BACK;
			MainMC.getChildByName<MovieClip>("scoreList").getChildByName<MovieClip>("U1").getChildByName<MovieClip>("nombreUsuario").getChildByName<TextField>("texto").text=Textos.LOADING;
			GOOGLE.pideScores(this,8);

			eventosAgregados=true;
			MainMC.play();
		}
	}
	/// <summary>
	/// Undoes rellenaScore: it plays to "scoreStop", resets accion to 0, detaches the back listener
	/// and clears eventosAgregados so the next visit can rewire the screen.
	/// </summary>
	private void volverRank(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		enranking=false;
		MainMC.gotoAndPlay("scoreStop");
		accion=0;
		MainMC.getChildByName<MovieClip>("btn_b").removeEventListener(MouseEvent.MOUSE_UP, volverRank);
		eventosAgregados=false;
	}



	/// <summary>
	/// Builds the root clip and HUD, registers frame scripts, and picks the starting label
	/// depending on whether the scene is being re-entered after a game.
	/// </summary>
	private void Comenzar() {
		MainMC=new MovieClip("Menu Todo/SWF MAIN/santaMain02.swf:MAIN");
		// The menu is scaled by screen height, with 854 px mapping to 1. For example, 1708 px tall
		// gives scale 2, and the next lines then centre the 645-wide clip: its scaled width is
		// 1290, so x = width/2 - 645.
		MainMC.scaleY=Screen.height/854.0f;
		MainMC.scaleX=MainMC.scaleY;
		MainMC.x=(Screen.width/2.0f)-(645.0f*MainMC.scaleX/2.0f);
		MainMC.y=Screen.height;


		// The "en*" labels stop the timeline through detener, and the "*END" labels call finMain.
		// They all sit on the shared MainMC timeline, so any label renamed in the movie must be
		// renamed here too.
		MainMC.addFrameScript("enMain",this.detener);
		MainMC.addFrameScript("enDificultad",this.detener);
		MainMC.addFrameScript("enWmap",this.detener);
		MainMC.addFrameScript("enScore",this.detener);
		MainMC.addFrameScript("enStore",this.detener);
		MainMC.addFrameScript("mainEND",this.finMain);
		MainMC.addFrameScript("dificultadEND",this.finMain);
		MainMC.addFrameScript("wmapEND",this.finMain);
		MainMC.addFrameScript("scoreEND",this.finMain);
		MainMC.addFrameScript("storeEND",this.finMain);

		hud=new MovieClip("Guitarra Todo/SWF hud/mHUD02.swf:mHUDmc");
		// The HUD scales by width instead, with 645 px mapping to 1, so a 1290 px wide screen
		// gives 2.
		hud.scaleX=Screen.width/645.0f;
		hud.scaleY=hud.scaleX;
		hud.x=0;
		hud.y=0;

		// The info panel is built with empty texts and then taken off the stage, so infoMC exists
		// for later use while only MainMC is added.
		creaPanelInfo(string.Empty,string.Empty,string.Empty,this.cerrarPanelInfo);
		stage.removeChild(infoMC);
		stage.addChild(MainMC);
		MainMC.gotoAndStop("mainINI");

		// Coming back from a game, "play" mode jumps to the world map. Any other mode reopens
		// quick play and clears jugando, so only the "play" path keeps that flag set.
		if(staticVars.jugando){
			if(staticVars.tipoPlay=="play"){
				MainMC.gotoAndStop("wmapINI");
			}else{
				mostrarQuickPlay();
				staticVars.jugando=false;
			}
		}
		// Invoke finds its target by the string name, so renaming tocarWanky breaks the delayed
		// sound without a compile error.
		Invoke("tocarWanky",0.3f);
		Destroy(GameObject.Find("loopobsidianprison"));
		// PlayerPrefs.GetInt returns 0 when "COINS" has never been saved, so a new player sees 0.
		MainMC.getChildByName<MovieClip>("coins").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=PlayerPrefs.GetInt("COINS").ToString();
		MainMC.getChildByName<MovieClip>("coins").addEventListener(MouseEvent.MOUSE_DOWN, clickOfferWall);
	}
	private void tocarWanky(){
		GameObject.Find("guitar_wank07").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Sets irAcomprarCoins before opening the store, passing a null event because store is also
	/// used as a listener.
	/// </summary>
	private void irStore(CEvent e){
		irAcomprarCoins=1;
		store(null);
	}

	/// <summary>
	/// Wires the main menu once per visit. The fb button has three states. When not connected and
	/// no "facebook" key is saved, it shows the connect reward premioFace. When the key exists, it
	/// shows a plain connect with the reward hidden. When staticVars.enFace is set, it shows
	/// "CONNECTED!" and detaches fbConnect.
	/// </summary>
	private void IniciarMain() {
		if(eventosAgregados==false ){
			newGame=MainMC.getChildByName<MovieClip>("btn_1");
			newGame.getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=Textos.PLAY;
			yuisy=MainMC.getChildByName<MovieClip>("btn_2");
			options=MainMC.getChildByName<MovieClip>("btn_3");
			Store=MainMC.getChildByName<MovieClip>("btn_4");
			Debug.LogError("TOY ACAP");
			if(!staticVars.enFace){
				if(!PlayerPrefs.HasKey("facebook")){
				
					MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("conectate").getChildByName<TextField>("texto").text=Textos.CONNECT_AND_EARN;
					MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("gana").getChildByName<TextField>("texto").text=premioFace.ToString();
					MainMC.getChildByName<MovieClip>("fb").addEventListener(MouseEvent.MOUSE_UP, fbConnect);
				}else{
					MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("conectate").getChildByName<TextField>("texto").text="CONNECT";
					MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("gana").visible=false;
					MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("coin").visible=false;
					MainMC.getChildByName<MovieClip>("fb").addEventListener(MouseEvent.MOUSE_UP, fbConnect);
				}
			}else{
				MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("gana").visible=false;
				MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("coin").visible=false;
				MainMC.getChildByName<MovieClip>("fb").getChildByName<MovieClip>("conectate").getChildByName<TextField>("texto").text="CONNECTED!";
				MainMC.getChildByName<MovieClip>("fb").removeEventListener(MouseEvent.MOUSE_UP, fbConnect);
			}
			// These two use MOUSE_DOWN while the four main buttons use MOUSE_UP. The "opciones"
			// clip opens the ranking, not the options, which are on btn_3.
			MainMC.getChildByName<MovieClip>("opciones").addEventListener(MouseEvent.MOUSE_DOWN, clickRanking);
			MainMC.getChildByName<MovieClip>("logrosb").addEventListener(MouseEvent.MOUSE_DOWN, clickLogros);
			newGame.addEventListener(MouseEvent.MOUSE_UP, NewGame);
			yuisy.addEventListener(MouseEvent.MOUSE_UP, Yuisy);
			options.addEventListener(MouseEvent.MOUSE_UP, MostrarOpciones);
			Store.addEventListener(MouseEvent.MOUSE_UP, store);
			eventosAgregados=true;
			MainMC.play();
		}
	}
	private void clickRanking(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		// -1 is passed as is to muestraScore.
		GOOGLE.muestraScore(-1);
	}
	private void clickLogros(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		GOOGLE.muestraLogros();
	}
	/// <summary>
	/// The volume steps by 0.1 and is clamped at 0. The label rounds the float, so drift is hidden:
	/// 1 - 0.1*3 gives 0.70000005, which shows as "70%". AudioListener.volume is global, so this
	/// affects every sound in the game.
	/// </summary>
	private void bajaVolumen(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		AudioListener.volume-=0.1f;
		if(AudioListener.volume<0){
			AudioListener.volume=0;
		}
		MainMC.getChildByName<MovieClip>("panelOP").getChildByName<MovieClip>("volume").getChildByName<TextField>("texto").text=(Mathf.Round(AudioListener.volume*100)).ToString()+"%";
	}
	private void subeVolumen(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();	
		AudioListener.volume+=0.1f;
		if(AudioListener.volume>1){
			AudioListener.volume=1;
		}

		MainMC.getChildByName<MovieClip>("panelOP").getChildByName<MovieClip>("volume").getChildByName<TextField>("texto").text=(Mathf.Round(AudioListener.volume*100)).ToString()+"%";
	}
	/// <summary>
	/// Reuses the "faltanCoins" dialog as a reset confirmation. Each child is made visible and its
	/// text is replaced, and x = 0 brings it on screen. elpackqueSirve is set to -3 for this use.
	/// Nothing here deletes progress; it only shows the prompt.
	/// </summary>
	private void resetGameplay(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();	
		MainMC.getChildByName<MovieClip>("faltanCoins").visible=true;
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("cancel").visible=true;
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("ok").visible=true;
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("tituloItem").visible=true;
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("descripcionItem").visible=true;
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("tituloItem").getChildByName<TextField>("texto").text=string.Empty;
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("descripcionItem").getChildByName<TextField>("texto").text=("Are you sure you want to delete your progress?");
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("ok").getChildByName<TextField>("texto").text=Textos.OK;
		MainMC.getChildByName<MovieClip>("faltanCoins").getChildByName<MovieClip>("cancel").getChildByName<TextField>("texto").text=Textos.CANCEL;
		MainMC.getChildByName<MovieClip>("faltanCoins").x=0;
		elpackqueSirve=-3;
	}

	/// <summary>
	/// Hides the options panel and also parks it at x = -800, off screen.
	/// </summary>
	private void  SacarOpciones(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();	
		MainMC.getChildByName<MovieClip>("panelOP").visible=false;
		MainMC.getChildByName<MovieClip>("panelOP").x=-800;
		
	}
	/// <summary>
	/// Leaves the main menu: it plays to "mainMENUstop", detaches the menu listeners through
	/// removerEventos and sets accion to 8. backQuickPlay also calls it to return from quick play.
	/// </summary>
	private void MostrarOpciones(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		MainMC.gotoAndPlay("mainMENUstop");
		removerEventos();
		accion=8;
	}
	/// <summary>
	/// Steps back one level. From the song list (1), it removes quick play from the stage and
	/// returns to the menu with state 0. From song info (2), it hides the banner and the info panel
	/// and goes back to state 1. State 0 does nothing.
	/// </summary>
	private void backQuickPlay(CEvent e){
		if(estadoQuick==1){
			GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
			stage.removeChild(quickPlayMC);
			MostrarOpciones(e);
			estadoQuick=0;
		
		}else if(estadoQuick==2){
			ADMOB.poneBanner(false);
			GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
			estadoQuick=1;
			mataPanelInfoQuick();
		}
	}
	private void mataPanelInfoQuick(){
		MovieClip panelInfoQuick=quickPlayMC.getChildByName<MovieClip>("info");
		panelInfoQuick.visible=false;
	}

	private void clickOfferWall(CEvent e){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();	
		creaOfferWall();
	}


	/// <summary>
	/// Can run repeatedly, because each listener is removed before it is added. estadoQuick is only
	/// raised from 0, so a state already at 2 is kept.
	/// </summary>
	private void mostrarQuickPlay(){
		stage.addChild(quickPlayMC);
		if(estadoQuick==0){
			estadoQuick=1;
		}
		bounds = new Rect(0, 118, stage.stageWidth, stage.stageHeight);
		quickPlayMC.getChildByName<MovieClip>("btn_11").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=Textos.QUICKPLAY;
		quickPlayMC.getChildByName<MovieClip>("coins").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=PlayerPrefs.GetInt("COINS").ToString();
		quickPlayMC.getChildByName<MovieClip>("coins").removeEventListener(MouseEvent.MOUSE_DOWN, clickOfferWall);
		quickPlayMC.getChildByName<MovieClip>("coins").addEventListener(MouseEvent.MOUSE_DOWN, clickOfferWall);
		quickPlayMC.getChildByName<MovieClip>("btn_11").getChildByName<TextField>("texto").text=Textos.BACK;
		// The MOUSE_UP listeners are cleared because this button is reused, and back is bound to
		// CLICK; each visit removes it before adding it, so it runs once a tap.
		quickPlayMC.getChildByName<MovieClip>("btn_11").removeAllEventListeners(MouseEvent.MOUSE_UP);
		quickPlayMC.getChildByName<MovieClip>("btn_11").removeEventListener(MouseEvent.CLICK, backQuickPlay);
		quickPlayMC.getChildByName<MovieClip>("btn_11").addEventListener(MouseEvent.CLICK, backQuickPlay);
		MovieClip panel=quickPlayMC.getChildByName<MovieClip>("panel");
		MovieClip panelInfoQuick=quickPlayMC.getChildByName<MovieClip>("info");
		panelInfoQuick.visible=false;
		panel.removeEventListener(MouseEvent.MOUSE_DOWN,empezarPanel);
		panel.removeEventListener(MouseEvent.MOUSE_UP,dejarPanel);
		panel.removeEventListener(CEvent.ENTER_FRAME,moverPanel);
		panel.addEventListener(MouseEvent.MOUSE_DOWN,empezarPanel);
		panel.addEventListener(MouseEvent.MOUSE_UP,dejarPanel);
		panel.addEventListener(CEvent.ENTER_FRAME,moverPanel);
		// The panel holds 7 packs of 3 songs, with children p1..p7 and s1..s3, labelled 01 to 21
		// in order.
		int maxPaquetes=7;
		int cancionesPorPack=3;
		int cancionitems=1;
		for(int j=0;j<maxPaquetes;j++){
			for(int i=0;i<cancionesPorPack;i++){
				// Numbers below 10 get a leading zero, so 7 becomes "07" and 12 stays "12".
				string numerito=string.Empty+cancionitems;
				if(cancionitems<10){
					numerito="0"+cancionitems;
				}
				panel.getChildByName<MovieClip>("p"+(j+1)).getChildByName<MovieClip>("s"+(i+1)).removeEventListener ( MouseEvent.MOUSE_UP, clickCancion);
				panel.getChildByName<MovieClip>("p"+(j+1)).getChildByName<MovieClip>("s"+(i+1)).addEventListener ( MouseEvent.MOUSE_UP, clickCancion);
				panel.getChildByName<MovieClip>("p"+(j+1)).getChildByName<MovieClip>("s"+(i+1)).getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=numerito;
				cancionitems++;
			}
			// The pack index passed to poneStatPanel is 1-based, like the child names.
			poneStatPanel(j+1,panel.getChildByName<MovieClip>("p"+(j+1)));
		}
	}
	/// <summary>
	/// Sets jugando and accion 10 before loading the "GuitarraControl" scene. When this scene is
	/// later rebuilt, Comenzar sees jugando and takes its returning-from-game branch.
	/// </summary>
	private void playQuickSong(CEvent e){
		ADMOB.poneBanner(false);
		stage.removeChild(freeBoosterMC);
		accion=10;
		staticVars.jugando=true;
		GameObject.Find("fotoLoading").GetComponent<MeshRenderer>().enabled=true;
		GameObject.Find("tip").GetComponent<MeshRenderer>().enabled=true;
		Application.LoadLevel("GuitarraControl");
	}
	/// <summary>
	/// Does nothing while posibleTouch is false. Otherwise it works out the tapped song from the
	/// clip names and opens its info panel in state 2.
	/// </summary>
	private void clickCancion(CEvent e){
		if(!posibleTouch){
			return;
		}
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		pumpkin.display.Sprite a=e.target as pumpkin.display.Sprite;
		// The event target sits inside the song clip "sN", whose parent is the pack clip "pM".
		// Substring(1) strips the letter, so "p3" gives 3 and "s2" gives 2.
		MovieClip b=a.parent.parent as MovieClip;
		MovieClip c=(a.parent.parent.parent) as MovieClip;
		int paquete=int.Parse(c.name.Substring(1,c.name.Length-1));//p1
		int cancion=int.Parse(b.name.Substring(1,b.name.Length-1));//s1
		Debug.Log("el num "+paquete+" y la cancion "+cancion);
		MovieClip panelInfoQuick=quickPlayMC.getChildByName<MovieClip>("info");
		ADMOB.poneBanner(true);
		panelInfoQuick.visible=true;
		estadoQuick=2;
		// The song title is copied from the t2 text of the tapped song button.
		panelInfoQuick.getChildByName<MovieClip>("tituloSong").getChildByName<TextField>("texto").text=b.getChildByName<MovieClip>("t2").getChildByName<TextField>("texto").text;
		panelInfoQuick.getChildByName<MovieClip>("upgrades").getChildByName<TextField>("texto").text=Textos.UPGRADE;
		
		// These listeners are added on every song tap, so each is removed first to stay attached
		// once to its button.
		panelInfoQuick.getChildByName<MovieClip>("upgrades").removeEventListener(MouseEvent.MOUSE_UP,store);
		panelInfoQuick.getChildByName<MovieClip>("playb").removeEventListener(MouseEvent.MOUSE_UP,playQuickSong);
		panelInfoQuick.getChildByName<MovieClip>("videob").removeEventListener(MouseEvent.MOUSE_UP,playVideoAd);
		panelInfoQuick.getChildByName<MovieClip>("upgrades").addEventListener(MouseEvent.MOUSE_UP,store);
		panelInfoQuick.getChildByName<MovieClip>("playb").addEventListener(MouseEvent.MOUSE_UP,playQuickSong);
		panelInfoQuick.getChildByName<MovieClip>("videob").addEventListener(MouseEvent.MOUSE_UP,playVideoAd);
		// The global song number is cancion + (paquete-1)*3. For p3 s2 this is 2 + 6 = 8, which
		// matches the "08" label set in mostrarQuickPlay.
		staticVars.numCancion=(cancion)+((paquete-1)*3);
		panelInfoQuick.getChildByName<MovieClip>("rankingb").removeEventListener(MouseEvent.MOUSE_DOWN,clickRankingEsp);
		panelInfoQuick.getChildByName<MovieClip>("btn_10").getChildByName<MovieClip>("guitarb").removeEventListener(MouseEvent.MOUSE_UP,storeGuitars);
		panelInfoQuick.getChildByName<MovieClip>("btn_10").getChildByName<MovieClip>("characterb").removeEventListener(MouseEvent.MOUSE_UP,storeCharacters);
		panelInfoQuick.getChildByName<MovieClip>("rankingb").addEventListener(MouseEvent.MOUSE_DOWN,clickRankingEsp);
		panelInfoQuick.getChildByName<MovieClip>("btn_10").getChildByName<MovieClip>("guitarb").addEventListener(MouseEvent.MOUSE_UP,storeGuitars);
		panelInfoQuick.getChildByName<MovieClip>("btn_10").getChildByName<MovieClip>("characterb").addEventListener(MouseEvent.MOUSE_UP,storeCharacters);

		updateitemsStore("upgrades",panelInfoQuick);
	}
	/// <summary>
	/// Plays a video with the "play" tag.
	/// </summary>
	private void playVideoAd(CEvent e){
		poneVideo("play");
	}
	/// <summary>
	/// If a video is ready, volume and timeScale are saved in volumenVideo and escalaVideo before
	/// being zeroed, since they would otherwise be lost. tipo is passed through to ADMOB.playVideo
	/// with this as the receiver. If no video is ready, an info panel tells the player to retry.
	/// </summary>
	private void poneVideo(string tipo){
		if(ADMOB.estaListoVideo()){
			volumenVideo=AudioListener.volume;
			escalaVideo=Time.timeScale;
			AudioListener.volume=0;
			Time.timeScale=0f;
			ADMOB.playVideo(this,tipo);
		}else{
			Debug.Log("-UNITY LA WEA PK N OTA LISSTO");
			creaPanelInfo("REWARD!"," Sorry but currently there is no available videos, try again later!","OK",this.cerrarPanelInfo);
		}
	}

	

}
