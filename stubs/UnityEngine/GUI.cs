// Stand-in for Unity's immediate-mode GUI (UnityEngine), which is not rebuilt: nothing is drawn,
// each call is noted in Engine.drawn, and a Button answers the click that the host gave.
namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) { Engine.drawn.Add("texture " + image + " " + position); }
        public static void Label(Rect position, string text) { Engine.drawn.Add("label \"" + text + "\" " + position); }
        public static bool Button(Rect position, string text) { return Button(position, text, null); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Pressed("\"" + text + "\"", position, style); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed(image.name, position, style); }

        static bool Pressed(string content, Rect position, GUIStyle style)
        {
            Engine.drawn.Add("button " + content + (style == null ? "" : " " + style.name) + " " + position);
            return Engine.Hit(position);
        }
    }
}
