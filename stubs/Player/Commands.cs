// Stand-in for the Unity player and the Android host: the player's typed commands. A path is object names
// from the scene root joined by '/'; a segment may be a child index instead of a name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Commands
    {
        /// <summary>Runs one command line; false when the player should stop.</summary>
        public static bool Run(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "show":
                        Console.Write(Show(words.Length > 1 ? words[1] : null));
                        break;
                    case "tap":
                        Tap(Find(words[1]));
                        break;
                    case "drag":
                        var path = new List<GameObject>();
                        for (int i = 1; i < words.Length; i++) path.Add(Find(words[i]));
                        Drag(path);
                        break;
                    case "key":
                        if (words[1] != "escape") throw new ArgumentException("only `key escape` is known");
                        Input.PressKey(KeyCode.Escape);
                        EngineLoop.Frame(MainScene.FrameTime);
                        break;
                    case "send":
                        Send(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
                        break;
                    case "focus":
                        EngineLoop.SendFocus(words[1] == "on");
                        EngineLoop.Frame(MainScene.FrameTime);
                        break;
                    case "wait":
                        Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                        break;
                    default:
                        Console.WriteLine("unknown command: " + words[0]);
                        break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine("player: " + e.Message);
            }
            return !MainScene.Closed;
        }

        /// <summary>Runs frames at 60 a second of game time.</summary>
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Round(seconds / MainScene.FrameTime);
            for (int i = 0; i < frames && !MainScene.Closed; i++) EngineLoop.Frame(MainScene.FrameTime);
        }

        #region paths

        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            Transform current = null;
            foreach (var part in parts)
            {
                Transform next = null;
                var children = new List<Transform>();
                if (current == null) foreach (var root in EngineLoop.RootObjects()) children.Add(root.transform);
                else for (int i = 0; i < current.childCount; i++) children.Add(current.GetChild(i));
                foreach (var child in children)
                    if (child.name == part && (next == null || !next.gameObject.activeInHierarchy))
                        next = child;
                if (next == null && int.TryParse(part, out int index) && index >= 0 && index < children.Count)
                    next = children[index];
                if (next == null) throw new ArgumentException("no object at " + path);
                current = next;
            }
            return current.gameObject;
        }

        private static string PathOf(GameObject go)
        {
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        #endregion

        #region show

        public static string Show(string path)
        {
            var text = new StringBuilder();
            if (path == null)
            {
                foreach (var root in EngineLoop.RootObjects())
                    if (root.activeInHierarchy) Describe(root, 0, text);
            }
            else Describe(Find(path), 0, text);
            return text.ToString();
        }

        private static void Describe(GameObject go, int depth, StringBuilder text)
        {
            if (!go.activeInHierarchy) return;
            text.Append(' ', depth * 2).Append(go.name);
            var text0 = go.GetComponent<Text>();
            if (text0) text.Append(" \"").Append(text0.text.Replace("\n", "\\n")).Append('"');
            var graphic = go.GetComponent<Graphic>();
            if (graphic && graphic.color != Color.white) text.Append(" color=").Append(graphic.color);
            var image = go.GetComponent<Image>();
            if (image && image.sprite) text.Append(" sprite=").Append(image.sprite.name);
            if (image && image.fillAmount < 1) text.Append(" fill=").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            var raw = go.GetComponent<RawImage>();
            if (raw && raw.texture) text.Append(" texture=").Append(raw.texture.name);
            var selectable = go.GetComponent<Selectable>();
            if (selectable && !selectable.interactable) text.Append(" interactable=false");
            float z = go.transform.localEulerAngles.z;
            if (Mathf.Abs(z) > 0.01f) text.Append(" rot=").Append(z.ToString("0", CultureInfo.InvariantCulture));
            text.AppendLine();
            for (int i = 0; i < go.transform.childCount; i++)
                Describe(go.transform.GetChild(i).gameObject, depth + 1, text);
        }

        #endregion

        #region input

        private static PointerEventData Pointer(GameObject over)
        {
            Vector3 screen = over.transform.position;
            Input.mousePosition = screen;
            Input.touchCount = 1;
            return new PointerEventData(null) { position = screen, pointerEnter = over };
        }

        /// <summary>Pointer down, up and click on the object, as one finger.</summary>
        public static void Tap(GameObject go)
        {
            if (!go.activeInHierarchy) throw new ArgumentException(PathOf(go) + " is not shown");
            var data = Pointer(go);
            GameObject press = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler) ??
                               ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (press) ExecuteEvents.Execute(press, data, ExecuteEvents.pointerUpHandler);
            if (press && press == ExecuteEvents.GetEventHandler<IPointerClickHandler>(go))
                ExecuteEvents.Execute(press, data, ExecuteEvents.pointerClickHandler);
            Input.touchCount = 0;
            EngineLoop.Frame(MainScene.FrameTime);
        }

        /// <summary>Down and begin-drag on the first object, enter and drag over each next, up and end-drag on the last.</summary>
        public static void Drag(List<GameObject> path)
        {
            foreach (var go in path)
                if (!go.activeInHierarchy) throw new ArgumentException(PathOf(go) + " is not shown");
            var data = Pointer(path[0]);
            GameObject press = ExecuteEvents.ExecuteHierarchy(path[0], data, ExecuteEvents.pointerDownHandler) ??
                               ExecuteEvents.GetEventHandler<IPointerClickHandler>(path[0]);
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(path[0]);
            if (data.pointerDrag) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
            for (int i = 1; i < path.Count; i++)
            {
                Vector2 position = path[i].transform.position;
                data.position = position;
                data.pointerEnter = path[i];
                Input.mousePosition = position;
                ExecuteEvents.ExecuteHierarchy(path[i], data, ExecuteEvents.pointerEnterHandler);
                if (data.pointerDrag) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }
            if (press) ExecuteEvents.Execute(press, data, ExecuteEvents.pointerUpHandler);
            if (data.pointerDrag) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            Input.touchCount = 0;
            EngineLoop.Frame(MainScene.FrameTime);
        }

        /// <summary>What the host's UnitySendMessage does: calls the method on the object's behaviours.</summary>
        public static void Send(GameObject go, string method, string argument)
        {
            foreach (var behaviour in go.GetComponents<MonoBehaviour>())
                foreach (var m in behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1))
                    {
                        m.Invoke(behaviour, argument == null ? null : new object[] { argument });
                        break;
                    }
            EngineLoop.Frame(MainScene.FrameTime);
        }

        #endregion
    }
}
