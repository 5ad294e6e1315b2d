// Stand-in for the Unity player: creates the Game start object, runs frames of 1/30 s and delivers the
// commands a person would give (clicks, typed text, pointer enter and exit), plus `open` and `send` for
// the game's parts outside this code.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WELRINOR;

namespace Player
{
    public class Session
    {
        public const float FrameTime = 1f / 30f;
        readonly Action<string> output;

        public Session(string dataDir, int mode = 0, string platform = "LinuxPlayer", bool adsFinish = true, Action<string> output = null)
        {
            this.output = output ?? Console.WriteLine;
            Debug.Sink = this.output;
            Engine.Reset();
            Application.persistentDataPath = dataDir;
            Application.platform = Enum.Parse<RuntimePlatform>(platform);
            Application.quitRequested = false;
            Advertisement.WatchToEnd = adsFinish;
            Game.GameMod = mode;
            new GameObject("Game").AddComponent<Game>();
            Engine.Frame(FrameTime);
        }

        /// <summary>True once the game has asked to quit.</summary>
        public bool Ended => Application.quitRequested;

        /// <summary>Runs one command line, then one frame.</summary>
        public void Run(string line)
        {
            var parts = line.Trim().Split(' ', 2);
            string arg = parts.Length > 1 ? parts[1] : "";
            try
            {
                switch (parts[0])
                {
                    case "click": Click(arg); break;
                    case "type": Type(arg); break;
                    case "enter": Pointer<IPointerEnterHandler>(arg, h => h.OnPointerEnter(new PointerEventData())); break;
                    case "exit": Pointer<IPointerExitHandler>(arg, h => h.OnPointerExit(new PointerEventData())); break;
                    case "wait": for (int i = 1; i < Math.Round(float.Parse(arg) / FrameTime); i++) Engine.Frame(FrameTime); break;
                    case "show": Show(); break;
                    case "open": Game.C_UI.ShowUIForms(arg); break;
                    case "send": Send(arg); break;
                    case "quit": Application.Quit(); return;
                    case "": break;
                    default: output("unknown command: " + parts[0]); break;
                }
            }
            catch (Exception e)
            {
                var inner = e.GetBaseException();
                output("error: " + inner.GetType().Name + ": " + inner.Message);
            }
            Engine.Frame(FrameTime);
        }

        /// <summary>
        /// The click goes only to the Button and the click handlers on the named object itself.
        /// When that object has no handler, Unity's event system would instead pass the click up to
        /// the nearest ancestor that handles it.
        /// </summary>
        void Click(string name)
        {
            var go = Engine.FindActive(name);
            var button = go?.GetComponent<Button>();
            var handlers = go == null ? null : Handlers<IPointerClickHandler>(go);
            if (go == null || (button == null && handlers.Count == 0)) { output("no active button " + name); return; }
            button?.onClick.Invoke();
            handlers.ForEach(h => h.OnPointerClick(new PointerEventData()));
        }

        void Type(string arg)
        {
            var parts = arg.Split(' ', 2);
            var field = Engine.FindActive(parts[0])?.GetComponent<InputField>();
            if (field == null) { output("no active input field " + parts[0]); return; }
            field.text = parts.Length > 1 ? parts[1] : "";
        }

        /// <summary>
        /// Enter and exit reach only the named object. Unity also sends them to each ancestor that
        /// the pointer enters or leaves along with it.
        /// </summary>
        void Pointer<T>(string name, Action<T> deliver)
        {
            var go = Engine.FindActive(name);
            if (go == null) { output("no active object " + name); return; }
            Handlers<T>(go).ForEach(deliver);
        }

        /// <summary>The handlers on the object itself that get events: as in the engine, not those of disabled components.</summary>
        static List<T> Handlers<T>(GameObject go) =>
            go.GetComponentsInChildren<T>().Where(h => ((Component)(object)h).gameObject == go && (!(h is Behaviour b) || b.enabled)).ToList();

        /// <summary>send KEY TEXTKEY TYPE JSON: Values is the JSON read as TYPE (int, ulong, string, a WELRINOR class or List&lt;class&gt;).</summary>
        void Send(string arg)
        {
            var parts = arg.Split(' ', 4);
            var key = Enum.Parse<Enum_EvenKey>(parts[0]);
            object values = parts.Length < 4 ? null : JsonConvert.DeserializeObject(parts[3], TypeOf(parts[2]));
            Game.C_MsgEvent.SendMessage(key, new KeyValuesUpdate(parts[1], values));
        }

        static Type TypeOf(string name) => name switch
        {
            "int" => typeof(int),
            "ulong" => typeof(ulong),
            "string" => typeof(string),
            _ when name.StartsWith("List<") => typeof(List<>).MakeGenericType(TypeOf(name[5..^1])),
            _ => typeof(Game).Assembly.GetType("WELRINOR." + name) ?? throw new ArgumentException("no type " + name),
        };

        void Show()
        {
            foreach (var form in Game.C_UI.OpenForms) Print(form.gameObject, 0);
        }

        void Print(GameObject go, int depth)
        {
            if (!go.activeSelf) return;
            string line = new string(' ', depth * 2) + go.name;
            var text = go.GetComponent<Text>();
            if (text != null && text.enabled) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
            var image = go.GetComponent<Image>();
            if (image != null && image.sprite != null) line += " [" + image.sprite.name + "]";
            var slider = go.GetComponent<Slider>();
            if (slider != null) line += " =" + slider.value.ToString("0.##");
            output(line);
            foreach (Transform child in go.transform) Print(child.gameObject, depth + 1);
        }
    }
}
