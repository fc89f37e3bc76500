/*
 * Keeps one persistent manager object that handles uniSWF housekeeping across scene changes. The
 * instance getter creates it lazily on a GameObject that survives scene loads. Awake subscribes to
 * Unity font texture rebuilds and OnDestroy unsubscribes. Scene loads bump a counter and can warn
 * about cached swf assets the new scene does not use, while a separate entry point unloads them
 * unless a UniSWFSharedAssetManagerBehaviour is present. Update requests text field characters
 * each frame when enabled.
 */
using UnityEngine;
using pumpkin.swf;
using System;

[ExecuteInEditMode]
public class UniSWFRuntimeManagerBehaviour : MonoBehaviour {

internal static UniSWFRuntimeManagerBehaviour g_UniSWFRuntimeManagerBehaviour = null;
/// <summary>
/// Creates the manager the first time it is read, or again after the old one was destroyed, because
/// Unity's bool test treats a destroyed object as false.
/// </summary>
public static UniSWFRuntimeManagerBehaviour instance{
	get{
		if(!g_UniSWFRuntimeManagerBehaviour){
			GameObject tmp=new GameObject();
        	        // Survives scene loads, so the same manager receives every OnLevelWasLoaded.
        	        DontDestroyOnLoad(tmp);
	                tmp.name="UniSWFRuntimeManagerBehaviour";
			g_UniSWFRuntimeManagerBehaviour=tmp.AddComponent<UniSWFRuntimeManagerBehaviour>();
		}
		return g_UniSWFRuntimeManagerBehaviour;
	}
}

    public bool debug = false;
    public bool verbose = true;
    public bool _dev_unloadUnusedSwfAssets=false;
    public bool enableSceneChangeUnloadWarning=false;
    public float dyanmicMaterialPurgeInterval = 60.0f;
    protected float lastMaterialPurgeTime = 0;
    protected bool dynamicPurgeMaterialRunning = false;
    public int _internalSceneLoadCnt = 0;
    public int _internalLastSceneLoadCnt = -1;

    public void Awake() {
        // Only logs an error, so a duplicate still runs on and subscribes to font rebuilds too.
        if (FindObjectsOfType(typeof(UniSWFRuntimeManagerBehaviour)).Length > 1) {
            Debug.LogError("Multiple UniSWFRuntimeManagerBehaviour's detected");
        }
        Font.textureRebuilt += OnFontTextureRebuilt;
    }

    public void OnDestroy() {
        Font.textureRebuilt -= OnFontTextureRebuilt;
    }

    public void internalOnNewScenePrepareSwfLoad() {
        if (_dev_unloadUnusedSwfAssets) {
            UniSWFSharedAssetManagerBehaviour sb = (UniSWFSharedAssetManagerBehaviour)FindObjectOfType(typeof(UniSWFSharedAssetManagerBehaviour));
            // A shared asset manager in the scene turns off automatic unloading entirely.
            if (sb){
                return;
            };
            int cnt = MovieClipPlayer.unloadUnusedSceneSwfs(null);
            if (verbose) {
                if (cnt > 0) {
                    Debug.Log("uniSWF unloaded " + cnt + " swf assets from the global cache, to disable this behaviour add a UniSWFSharedAssetManagerBehaviour to the scene.");
                }
            }
        }
    }

void OnLevelWasLoaded(int levelId) {
        if (debug) {
            Debug.Log("uniSWF OnLevelWasLoaded " + levelId + " [" + _internalSceneLoadCnt + "]");
        }
        _internalSceneLoadCnt++;
        if (enableSceneChangeUnloadWarning) {
            String[] preloadedSwfs=null;
            UniSWFSharedAssetManagerBehaviour sb = (UniSWFSharedAssetManagerBehaviour)FindObjectOfType(typeof(UniSWFSharedAssetManagerBehaviour));
            if (sb){
		preloadedSwfs=sb.getAllPreloadedSwfs();
            };
            // Only URLs found in the shared manager's preloaded list are left out of the count,
            // and null entries count as unused.
            String[] unloaded = MovieClipPlayer.getUnloadUnusedSceneSwfs(true);
            int cntUnused = 0;
            if (unloaded != null) {
                for (int i = 0; i < unloaded.Length; i++) {
                    String url = unloaded[i];
                    if (url != null
                        && preloadedSwfs!=null
			&& Array.IndexOf(preloadedSwfs, url) !=-1){
                        continue;
                    }
                    cntUnused++;
                }
            }
            if (cntUnused > 0) {
                Debug.Log("uniSWF found " + cntUnused + " un-used swf assets in the global cache, add a UniSWFSharedAssetManagerBehaviour to the scene to reduce the memory usage.");
            }
        }
}

void OnApplicationPause(bool pause){
}

    void Update() {
	// When this static flag is set, characters are requested for all text fields on every frame.
	if(UnityTTFBitmapTextField.enableRequestCharactersInTexturePerFrame){
		UnityTTFBitmapTextField.requestCharactersInTextureForAllTextFields(false);
	}
    }

   /// <summary>
   /// Passes Unity font texture rebuilds, subscribed in Awake, on to
   /// UnityTTFBitmapTextField.notifyFontChange.
   /// </summary>
   private void OnFontTextureRebuilt(Font changedFont) {
	UnityTTFBitmapTextField.notifyFontChange(changedFont,false);	
   }
}
