// Stand-in for the ad network's wrapper (ADMOB): banner, rewarded video and offer wall. No ad is
// shown; a video, when one is ready, ends at once and calls the control back. The banner and the offer wall are logged.
using UnityEngine;

public static class ADMOB
{
    public static bool banner;
    public static bool videoListo = true;
    public static bool offerWall;

    public static void poneBanner(bool mostrar) { banner = mostrar; Debug.Log("ADMOB: banner " + (mostrar ? "on" : "off")); }
    public static bool estaListoVideo() { return videoListo; }
    public static void playVideo(UniSwfControl control, string tipo) { control.terminoVideo(tipo); }
    public static void muestraOfferWall() { offerWall = true; Debug.Log("ADMOB: offer wall"); }
}
