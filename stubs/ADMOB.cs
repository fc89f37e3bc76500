// Stand-in for the ad network's wrapper (ADMOB): banner, rewarded video and offer wall. No ad is
// shown, only the banner and the offer wall are logged; a video, when one is ready, ends at once
// and calls the control back.
using UnityEngine;

public static class ADMOB
{
    public static bool videoListo = true;

    public static void poneBanner(bool mostrar) { Debug.Log("ADMOB: banner " + (mostrar ? "on" : "off")); }
    public static bool estaListoVideo() { return videoListo; }
    public static void playVideo(UniSwfControl control, string tipo) { control.terminoVideo(tipo); }
    public static void muestraOfferWall() { Debug.Log("ADMOB: offer wall"); }
}
