// A stand-in for the Unity engine: IMGUI, recording what is drawn, in order, for the host to show.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		internal static int buttons;
		internal static int hot = -1;

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawn.Add("texture " + image.name + " " + position);
		}

		// A click: on the frame the mouse button goes down, the first button drawn under the point takes
		// it; on the frame it goes up, the button at that same place in the drawing order, and only it,
		// returns true.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add("button " + style.name + " " + position);
			int button = buttons++;
			if (Input.mouseWentDown && hot < 0 && position.Contains(Input.mousePointInGUI))
				hot = button;
			return Input.mouseWentUp && button == hot;
		}
	}
}
