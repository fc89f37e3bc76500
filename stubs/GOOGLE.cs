// Stand-in for the Google Play Games wrapper (GOOGLE): its leaderboard and achievement screens are
// the service's and are not drawn, only logged. It keeps the scores reported to it and answers the
// best ones.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GOOGLE
{
    internal static List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

    public static void reportaScore(string jugador, int score) { scores.Add(new KeyValuePair<string, int>(jugador, score)); }
    public static void muestraScore(int cancion) { Debug.Log("GOOGLE: leaderboard " + cancion); }
    public static void muestraLogros() { Debug.Log("GOOGLE: achievements"); }

    public static void pideScores(UniSwfControl control, int cuantos)
    {
        var mejores = scores.OrderByDescending(s => s.Value).Take(cuantos).ToArray();
        control.llegaronScores(mejores.Select(s => s.Key).ToArray(), mejores.Select(s => s.Value).ToArray());
    }
}
