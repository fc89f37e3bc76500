// Stand-in for the uniSWF runtime (pumpkin.*, LibUniSWF): the display list, its events and
// timelines, without a renderer. The swf art is not here, so a clip's named children are blank
// placeholders made on first look-up, and a clip's frame labels are read from a plain-text
// placeholder of its symbol (timelines/<file>.<SYMBOL>.txt, one frame a line) shipped with the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;

namespace pumpkin.interfaces { }
namespace pumpkin.geom { }
namespace pumpkin.external { }
namespace pumpkin.externals { }
namespace pumpkin.tween { }
namespace pumpkin.media { }
namespace LibUniSWF { }
namespace LibUniSWF.utils { }

namespace pumpkin.events
{
    public delegate void EventCallback(CEvent e);

    public class CEvent
    {
        public const string ENTER_FRAME = "enterFrame";
        public string type;
        public object target, currentTarget;
        public CEvent(string type) { this.type = type; }
    }

    public class MouseEvent : CEvent
    {
        public const string CLICK = "click", MOUSE_DOWN = "mouseDown", MOUSE_UP = "mouseUp";
        public MouseEvent(string type) : base(type) { }
    }

    public class EventDispatcher
    {
        Dictionary<string, List<EventCallback>> oyentes = new Dictionary<string, List<EventCallback>>();

        List<EventCallback> De(string type)
        {
            if (!oyentes.ContainsKey(type)) oyentes[type] = new List<EventCallback>();
            return oyentes[type];
        }

        // A listener added twice is called twice.
        public void addEventListener(string type, EventCallback listener) { De(type).Add(listener); }
        public void removeEventListener(string type, EventCallback listener) { De(type).RemoveAll(l => l == listener); }
        public void removeAllEventListeners(string type) { De(type).Clear(); }

        // The event goes to this object's listeners, then, for a mouse event, up its parents'.
        public void dispatchEvent(CEvent e)
        {
            e.target = e.target ?? this;
            for (EventDispatcher d = this; d != null; d = e is MouseEvent ? (d as DisplayObject)?.parent : null)
            {
                e.currentTarget = d;
                foreach (EventCallback l in d.De(e.type).ToArray()) l(e);
            }
        }
    }
}

namespace pumpkin.display
{
    public class DisplayObject : EventDispatcher
    {
        public string name;
        public float x, y, scaleX = 1, scaleY = 1;
        public bool visible = true;
        public Sprite parent;
    }

    public class Sprite : DisplayObject
    {
        List<DisplayObject> hijos = new List<DisplayObject>();

        public DisplayObject addChild(DisplayObject child)
        {
            child.parent?.removeChild(child);
            hijos.Add(child);
            child.parent = this;
            return child;
        }

        public DisplayObject removeChild(DisplayObject child)
        {
            if (hijos.Remove(child)) child.parent = null;
            return child;
        }

        public T getChildByName<T>(string name) where T : DisplayObject, new()
        {
            DisplayObject hijo = hijos.FirstOrDefault(h => h.name == name);
            if (hijo == null) hijo = addChild(new T { name = name });
            return hijo as T;
        }

        public IEnumerable<DisplayObject> children { get { return hijos.ToArray(); } }
        // This object's children and theirs, in display order.
        public IEnumerable<DisplayObject> todos() { return children.SelectMany(h => new[] { h }.Concat(h is Sprite ? ((Sprite)h).todos() : new DisplayObject[0])); }
    }

    public class MovieClip : Sprite
    {
        List<string> etiquetas;
        Dictionary<string, EventCallback> guiones = new Dictionary<string, EventCallback>();
        bool reproduciendo;
        public int currentFrame = 1;

        public MovieClip() { }

        // url is "<path>/<file>.swf:<SYMBOL>".
        public MovieClip(string url)
        {
            string swf = url.Substring(0, url.LastIndexOf(':'));
            name = url.Substring(swf.Length + 1);
            MovieClipPlayer.usar(swf);
            string placeholder = Path.Combine(AppContext.BaseDirectory, "timelines", Path.GetFileNameWithoutExtension(swf) + "." + name + ".txt");
            if (File.Exists(placeholder)) etiquetas = File.ReadAllLines(placeholder).ToList();
        }

        public string currentFrameLabel { get { return etiquetas != null && currentFrame <= etiquetas.Count && etiquetas[currentFrame - 1] != "" ? etiquetas[currentFrame - 1] : null; } }

        public void addFrameScript(string label, EventCallback script) { guiones[label] = script; }

        void irA(int frame)
        {
            currentFrame = frame;
            EventCallback guion;
            if (currentFrameLabel != null && guiones.TryGetValue(currentFrameLabel, out guion)) guion(new CEvent(CEvent.ENTER_FRAME) { target = this, currentTarget = this });
        }

        int frameDe(string label) { return etiquetas == null ? 0 : etiquetas.IndexOf(label) + 1; }

        public void play() { reproduciendo = true; }
        public void stop() { reproduciendo = false; }
        public void gotoAndStop(int frame) { reproduciendo = false; irA(frame); }
        public void gotoAndStop(string label) { reproduciendo = false; if (frameDe(label) > 0) irA(frameDe(label)); }
        public void gotoAndPlay(string label) { reproduciendo = true; if (frameDe(label) > 0) irA(frameDe(label)); }

        // One frame tick: a playing clip with a timeline moves one frame, looping at its end.
        internal void avanzar()
        {
            if (reproduciendo && etiquetas != null) irA(currentFrame % etiquetas.Count + 1);
        }
    }

    public class Stage : Sprite
    {
        public float stageWidth { get { return Screen.width; } }
        public float stageHeight { get { return Screen.height; } }

        internal void tick()
        {
            foreach (DisplayObject o in todos().ToArray())
            {
                (o as MovieClip)?.avanzar();
                o.dispatchEvent(new CEvent(CEvent.ENTER_FRAME));
            }
        }
    }
}

namespace pumpkin.text
{
    public class TextField : DisplayObject
    {
        public string text = "";
    }
}

namespace pumpkin.swf
{
    public static class MovieClipPlayer
    {
        // Each loaded swf with the scene count of its last use.
        internal static Dictionary<string, int> cache = new Dictionary<string, int>();

        internal static void usar(string swf)
        {
            UniSWFRuntimeManagerBehaviour m = UniSWFRuntimeManagerBehaviour.instance;
            if (m._internalLastSceneLoadCnt != m._internalSceneLoadCnt)
            {
                m.internalOnNewScenePrepareSwfLoad();
                m._internalLastSceneLoadCnt = m._internalSceneLoadCnt;
            }
            cache[swf] = m._internalSceneLoadCnt;
        }

        // The swfs not used since the current scene loaded.
        public static String[] getUnloadUnusedSceneSwfs(bool sceneChange)
        {
            return cache.Where(s => s.Value < UniSWFRuntimeManagerBehaviour.instance._internalSceneLoadCnt).Select(s => s.Key).ToArray();
        }

        public static int unloadUnusedSceneSwfs(String[] keep)
        {
            String[] unused = getUnloadUnusedSceneSwfs(false).Where(s => keep == null || !keep.Contains(s)).ToArray();
            foreach (String s in unused) cache.Remove(s);
            return unused.Length;
        }
    }

    public static class UnityTTFBitmapTextField
    {
        public static bool enableRequestCharactersInTexturePerFrame = true;
        // The font the text fields are drawn with, and how many times they heard its texture change.
        public static Font font = new Font();
        internal static int cambiosDeFuente;

        public static void requestCharactersInTextureForAllTextFields(bool force)
        {
            if (MovieClipOverlayCameraBehaviour.instance)
            {
                font.RequestCharactersInTexture(string.Concat(MovieClipOverlayCameraBehaviour.instance.stage.todos().OfType<pumpkin.text.TextField>().Select(t => t.text)));
            }
        }

        public static void notifyFontChange(Font font, bool force) { cambiosDeFuente++; }
    }
}

public class MovieClipOverlayCameraBehaviour : MonoBehaviour
{
    public static MovieClipOverlayCameraBehaviour instance;
    public Stage stage = new Stage();

    void Awake() { instance = this; }
    void Update() { stage.tick(); }
}

public class UniSWFSharedAssetManagerBehaviour : MonoBehaviour
{
    public String[] preloadedSwfs = new String[0];
    public String[] getAllPreloadedSwfs() { return preloadedSwfs; }
}
