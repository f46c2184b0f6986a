// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is rendered; each frame's calls are
// recorded for the start to print, and the start's click and typed text are handed to them.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public int fontSize;
    }

    public class Event
    {
        public static Event current = new Event();

        public Vector2 mousePosition;
    }

    public static class GUI
    {
        public static int depth;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("label", position, text, style);
        }

        /// <summary>
        /// True once, in the frame after the start clicked inside position.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Draw("button", position, text, style);
            return Engine.Clicked(position);
        }

        /// <summary>
        /// Returns the start's typed text, cut to maxLength, when there is some.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            if (Engine.typed != null)
            {
                text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
                Engine.typed = null;
            }
            Engine.Draw("field", position, text, style);
            return text;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Engine.Draw("texture", position, image?.name, null);
        }
    }
}
