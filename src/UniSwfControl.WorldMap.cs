/*
 * Fills the world-map stats panel for the selected map and wires up its buttons. poneStatsWmap
 * does its setup only while eventosAgregados is false. It sets the labels, attaches the store,
 * ranking and back handlers, calls poneStatPanel to show three songs, and binds the three song
 * slots to that map's play handlers. volverWmap reverses this through quitaStats, clears the flag
 * so the next visit rebuilds, and returns MainMC to the "wmapINI" frame. Map n always owns the
 * three songs 3n-2, 3n-1 and 3n.
 */
using UnityEngine;
using System;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;
using pumpkin.text;
using pumpkin.externals;

public partial class UniSwfControl : MonoBehaviour
{
        /// <summary>
        /// Writes four pieces of data into each of the slots s1, s2 and s3 of mc: t1 is the song
        /// number, t2 its name, t3 a fixed label and t4 the saved score. The slot's frame shows its
        /// stars. mapa is 1-based, so mapa=2 gives songs 4, 5 and 6. nombreCanciones is indexed by
        /// song number directly, so it needs at least mapa*3+1 entries. A mapa of 0 would ask for
        /// index -2 and throw.
        /// </summary>
        private void poneStatPanel(int mapa, MovieClip mc)
		{
		// String.Concat with a single int yields its decimal text, so mapa=1 writes "1", "2" and
		// "3" into the three slots.
		mc.getChildByName<MovieClip>("s1").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text = String.Concat(mapa*3-2);
		mc.getChildByName<MovieClip>("s2").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text = String.Concat(mapa*3-1);
		mc.getChildByName<MovieClip>("s3").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text = String.Concat(mapa*3);    

		mc.getChildByName<MovieClip>("s1").getChildByName<MovieClip>("t2").getChildByName<TextField>("texto").text = staticVars.nombreCanciones[mapa*3-2];
		mc.getChildByName<MovieClip>("s2").getChildByName<MovieClip>("t2").getChildByName<TextField>("texto").text = staticVars.nombreCanciones[mapa*3-1];
		mc.getChildByName<MovieClip>("s3").getChildByName<MovieClip>("t2").getChildByName<TextField>("texto").text = 	staticVars.nombreCanciones[mapa*3];    
				
		mc.getChildByName<MovieClip>("s1").getChildByName<MovieClip>("t3").getChildByName<TextField>("texto").text = Textos.MAX_SCORE;
		mc.getChildByName<MovieClip>("s2").getChildByName<MovieClip>("t3").getChildByName<TextField>("texto").text = Textos.MAX_SCORE;
		mc.getChildByName<MovieClip>("s3").getChildByName<MovieClip>("t3").getChildByName<TextField>("texto").text = Textos.MAX_SCORE; 


		// The mode decides which saved keys are read. "play" reads keys with the "S" infix, and
		// any other tipoPlay value reads the "SQ" keys. Each key is dificultad, then the field
		// name, then the song number, so song 5 in play mode reads dificultad+"EstrellasS5".
		// Scores are therefore kept apart per difficulty and per mode.
		if(staticVars.tipoPlay=="play"){
		// PlayerPrefs.GetInt returns 0 for a missing key. A song never saved with stars therefore
		// shows frame 1, and a song with n stars shows frame n+1.
		mc.getChildByName<MovieClip>("s1").gotoAndStop(PlayerPrefs.GetInt(staticVars.dificultad+"EstrellasS"+(mapa*3-2))+1);
		mc.getChildByName<MovieClip>("s2").gotoAndStop(PlayerPrefs.GetInt(staticVars.dificultad+"EstrellasS"+(mapa*3-1))+1);
		mc.getChildByName<MovieClip>("s3").gotoAndStop(PlayerPrefs.GetInt(staticVars.dificultad+"EstrellasS"+(mapa*3))+1); 

		// The score is shown as a plain integer, and "0" appears for a song whose score key was
		// never written.
		mc.getChildByName<MovieClip>("s1").getChildByName<MovieClip>("t4").getChildByName<TextField>("texto").text = (PlayerPrefs.GetInt(staticVars.dificultad+"ScoreS"+(mapa*3-2))).ToString();
		mc.getChildByName<MovieClip>("s2").getChildByName<MovieClip>("t4").getChildByName<TextField>("texto").text = (PlayerPrefs.GetInt(staticVars.dificultad+"ScoreS"+(mapa*3-1))).ToString();
		mc.getChildByName<MovieClip>("s3").getChildByName<MovieClip>("t4").getChildByName<TextField>("texto").text = (PlayerPrefs.GetInt(staticVars.dificultad+"ScoreS"+(mapa*3))).ToString();   
	}else{
		mc.getChildByName<MovieClip>("s1").gotoAndStop(PlayerPrefs.GetInt(staticVars.dificultad+"EstrellasSQ"+(mapa*3-2))+1);
		mc.getChildByName<MovieClip>("s2").gotoAndStop(PlayerPrefs.GetInt(staticVars.dificultad+"EstrellasSQ"+(mapa*3-1))+1);
		mc.getChildByName<MovieClip>("s3").gotoAndStop(PlayerPrefs.GetInt(staticVars.dificultad+"EstrellasSQ"+(mapa*3))+1); 

		mc.getChildByName<MovieClip>("s1").getChildByName<MovieClip>("t4").getChildByName<TextField>("texto").text = (PlayerPrefs.GetInt(staticVars.dificultad+"ScoreSQ"+(mapa*3-2))).ToString();
		mc.getChildByName<MovieClip>("s2").getChildByName<MovieClip>("t4").getChildByName<TextField>("texto").text = (PlayerPrefs.GetInt(staticVars.dificultad+"ScoreSQ"+(mapa*3-1))).ToString();
		mc.getChildByName<MovieClip>("s3").getChildByName<MovieClip>("t4").getChildByName<TextField>("texto").text = (PlayerPrefs.GetInt(staticVars.dificultad+"ScoreSQ"+(mapa*3))).ToString();   
	}

}

    /// <summary>
    /// Runs its whole body only when eventosAgregados is false. Calling it again before volverWmap
    /// therefore neither rewrites the labels nor attaches a second copy of any listener.
    /// </summary>
    private void poneStatsWmap()
		{
			if(!eventosAgregados){
			// Keeps a reference to btn_11 in backWmap before its label is set through that
			// reference.
			backWmap=MainMC.getChildByName<MovieClip>("btn_11");
			backWmap.getChildByName<TextField>("texto").text= Textos.BACK;
			MainMC.getChildByName<MovieClip>("btn_11").getChildByName<MovieClip>("t1").getChildByName<TextField>("texto").text=Textos.WORLD_MAP;
			MainMC.getChildByName<MovieClip>("upgrades").getChildByName<TextField>("texto").text=Textos.GET_UPGRADES;
			// The upgrades, guitar, character and ranking handlers are attached here. quitaStats
			// does not detach them.
			MainMC.getChildByName<MovieClip>("upgrades").addEventListener(MouseEvent.MOUSE_UP, store);
			MainMC.getChildByName<MovieClip>("btn_10").getChildByName<MovieClip>("guitarb").addEventListener(MouseEvent.MOUSE_UP,storeGuitars);
			MainMC.getChildByName<MovieClip>("btn_10").getChildByName<MovieClip>("characterb").addEventListener(MouseEvent.MOUSE_UP,storeCharacters);
			MainMC.getChildByName<MovieClip>("rankingb").addEventListener(MouseEvent.MOUSE_DOWN,clickRanking);
			// Called before the panel is filled, with the same MainMC root the rest of the setup
			// uses.
			updateitemsStore("upgrades",MainMC);
			// Fills the song panel from the current mapa. The switch below then makes those same
			// slots clickable.
			poneStatPanel(mapa,MainMC.getChildByName<MovieClip>("btn_x"));

			// Clearing every MOUSE_UP handler on btn_11 first leaves volverWmap as its only
			// MOUSE_UP handler, whatever was attached to it before.
			MainMC.getChildByName<MovieClip>("btn_11").removeAllEventListeners(MouseEvent.MOUSE_UP);
			MainMC.getChildByName<MovieClip>("btn_11").addEventListener(MouseEvent.MOUSE_UP, volverWmap);
			MainMC.getChildByName<MovieClip>("btn_11").getChildByName<TextField>("texto").text= Textos.BACK;
			
			
		// The flag is set before the switch, and the switch sits inside the guarded block. The
		// play handlers are therefore bound once per visit, together with the rest of the setup.
		eventosAgregados=true;

		
		// Map n binds slots s1, s2 and s3 to playS(3n-2), playS(3n-1) and playS(3n). For example,
		// mapa=3 binds playS7, playS8 and playS9, matching the songs poneStatPanel showed. A mapa
		// outside 1 to 8 binds nothing, and the slots stay unclickable.
		switch(mapa){
			case 1:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS1);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS2);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS3);  
			break;
				
			case 2:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS4);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS5);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS6);  
			break;
			case 3:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS7);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS8);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS9);  
			break;
			case 4:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS10);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS11);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS12);  
			break;
			case 5:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS13);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS14);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS15);  
			break;
			case 6:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS16);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS17);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS18);  
			break;
			case 7:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS19);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS20);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS21);  
			break;
			case 8:
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").addEventListener(MouseEvent.MOUSE_UP, playS22);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").addEventListener(MouseEvent.MOUSE_UP, playS23);
				MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").addEventListener(MouseEvent.MOUSE_UP, playS24);  
			break;
			}
			}

		}

		/// <summary>
		/// Handler for btn_11, attached in poneStatsWmap. Listeners are removed while MainMC still
		/// shows the current frame, where btn_11 and btn_x are looked up. Only then is the flag
		/// cleared and the frame changed.
		/// </summary>
		private void volverWmap(CEvent e)
		{
		Debug.Log("aprete aqui");
		quitaStats();
		// Logs MainMC.currentFrame before the jump, which shows which frame the panel was torn
		// down from.
		Debug.Log("Q MEIRDA DONDE ESTOYU!?!?! "+MainMC.currentFrame);
		Debug.Log("quite las stars");
		// Resetting the flag lets the next poneStatsWmap call redo the setup and bind the handlers
		// for whichever mapa is selected by then.
		eventosAgregados=false;



		// Jumps by frame label rather than by number, so this depends on the SWF having a frame
		// labelled "wmapINI".
		MainMC.gotoAndStop("wmapINI");
		}

		/// <summary>
		/// Plays the "selectSound" AudioSource, then detaches volverWmap and all 24 play handlers
		/// from the three slots. It does not check mapa, so the same teardown serves every map.
		/// GameObject.Find returns null when no object has that name, and the Play call would then
		/// throw before any listener is removed.
		/// </summary>
		private void quitaStats(){
		GameObject.Find("selectSound").GetComponent<AudioSource>().Play();
		MainMC.getChildByName<MovieClip>("btn_11").removeEventListener(MouseEvent.MOUSE_UP, volverWmap);
		
		// Each group of three removals below matches one case of the switch in poneStatsWmap. This
		// block covers map 1, and the following blocks cover maps 2 through 8 in order.
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS1);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS2);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS3);   

		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS4);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS5);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS6);   

		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS7);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS8);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS9);  

		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS10);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS11);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS12);   

		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS13);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS14);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS15);   

		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS16);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS17);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS18);   

		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS19);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS20);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS21);   

		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s1").removeEventListener(MouseEvent.MOUSE_UP, playS22);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s2").removeEventListener(MouseEvent.MOUSE_UP, playS23);
		MainMC.getChildByName<MovieClip>("btn_x").getChildByName<MovieClip>("s3").removeEventListener(MouseEvent.MOUSE_UP, playS24);  
		}
}
