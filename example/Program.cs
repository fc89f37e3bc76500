// The start: does the engine's part and no more. It builds the scene that the menu looks up by
// name, runs frames, and reads taps and drags from standard input:
//   tap PATH           press, release and click on that clip
//   drag PATH DX DY    press there, move the pointer by DX, DY pixels over some frames, release
//   score NAME N       report a score to the GOOGLE stand-in, as the game does after a song
//   end                the song is over: the menu scene loads again and is built as at the start
// PATH is a stage child's name, then child names, joined by / (MAIN/btn_4). After each line it
// runs frames for a second and prints MAIN's frame label, the stage's children and the texts of
// the visible text fields on the stage, or what a level load was handed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.text;

public static class Program
{
    // The menu's own scene, as there are no build settings.
    const string Menu = "Menu";

    public static void Main()
    {
        Escena();
        Imprimir();
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) continue;
            Console.WriteLine("> " + linea);
            if (p[0] == "end") Fin();
            else if (p[0] == "score" && p.Length == 3) GOOGLE.reportaScore(p[1], int.Parse(p[2]));
            else if ((p[0] == "tap" && p.Length == 2 || p[0] == "drag" && p.Length == 4) && !EnElEscenario(p[1].Split('/')[0]))
                Console.WriteLine("not on the stage: " + p[1].Split('/')[0]);
            else if (p[0] == "tap" && p.Length == 2) Tap(p[1]);
            else if (p[0] == "drag" && p.Length == 4) Drag(p[1], float.Parse(p[2]), float.Parse(p[3]));
            else Console.WriteLine("use: tap PATH | drag PATH DX DY | score NAME N | end");
            Frames(30);
            Imprimir();
        }
    }

    public static UniSwfControl Escena()
    {
        foreach (string n in new[] { "selectSound", "BuySound", "EquipSound", "guitar_wank07", "loopobsidianprison" })
            new GameObject(n).AddComponent<AudioSource>();
        new GameObject("CamaraShop").AddComponent<Camera>().enabled = false;
        new GameObject("CamaraBackground").AddComponent<Camera>();
        new GameObject("ExtraShop").AddComponent<Animation>();
        var partes = new List<string> { "fotoLoading", "tip" };
        for (int t = 0; t < 4; t++)
        {
            partes.Add("piel" + t);
            for (int g = 0; g < 14; g++) partes.Add(g + "s" + t);
        }
        foreach (string n in partes) new GameObject(n).AddComponent<MeshRenderer>();
        new GameObject("OverlayCamera").AddComponent<MovieClipOverlayCameraBehaviour>();
        UniSwfControl control = new GameObject("UniSwfControl").AddComponent<UniSwfControl>();
        Frames(30);
        return control;
    }

    static void Fin()
    {
        Application.LoadLevel(Menu);
        Frames(1);
        Escena();
    }

    // The stage is gone with the menu's scene.
    public static bool EnElEscenario(string nombre)
    {
        return MovieClipOverlayCameraBehaviour.instance && MovieClipOverlayCameraBehaviour.instance.stage.children.Any(c => c.name == nombre);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Host.Frame();
    }

    public static DisplayObject Buscar(string path)
    {
        string[] nombres = path.Split('/');
        Sprite o = (Sprite)MovieClipOverlayCameraBehaviour.instance.stage.children.Last(c => c.name == nombres[0]);
        return nombres.Skip(1).Aggregate(o, (s, n) => s.getChildByName<MovieClip>(n));
    }

    public static void Tap(string path)
    {
        DisplayObject o = Buscar(path);
        foreach (string t in new[] { MouseEvent.MOUSE_DOWN, MouseEvent.MOUSE_UP, MouseEvent.CLICK }) o.dispatchEvent(new MouseEvent(t));
    }

    public static void Drag(string path, float dx, float dy)
    {
        DisplayObject o = Buscar(path);
        Vector3 desde = Input.mousePosition;
        o.dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = new Vector3(desde.x + dx * i / 10, desde.y + dy * i / 10, 0);
            Frames(1);
        }
        o.dispatchEvent(new MouseEvent(MouseEvent.MOUSE_UP));
        Input.mousePosition = desde;
    }

    // The visible texts on the stage, as "path: text".
    public static List<string> TextosVisibles()
    {
        var textos = new List<string>();
        Recorrer(MovieClipOverlayCameraBehaviour.instance.stage, "", textos);
        return textos;
    }

    static void Recorrer(Sprite s, string path, List<string> textos)
    {
        foreach (DisplayObject o in s.children.Where(c => c.visible))
        {
            if (o is TextField && ((TextField)o).text != "") textos.Add(path + ": " + ((TextField)o).text);
            if (o is Sprite) Recorrer((Sprite)o, path == "" ? o.name : path + "/" + o.name, textos);
        }
    }

    static void Imprimir()
    {
        if (Application.loadedLevelName != null && Application.loadedLevelName != Menu)
            Console.WriteLine("[level " + Application.loadedLevelName + " loaded: song " + staticVars.numCancion + " (" + staticVars.nombreCanciones[staticVars.numCancion]
                + "), " + staticVars.tipoPlay + ", difficulty " + staticVars.dificultad + "]");
        else
        {
            Console.WriteLine("[MAIN at " + ((MovieClip)Buscar("MAIN")).currentFrameLabel + ", on stage: "
                + string.Join(" ", MovieClipOverlayCameraBehaviour.instance.stage.children.Select(c => c.name)) + "]");
            TextosVisibles().ForEach(Console.WriteLine);
        }
    }
}
