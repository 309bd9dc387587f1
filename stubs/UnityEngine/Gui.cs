// Stand-in of the Unity engine (immediate-mode GUI, GUI events and GL): not the engine itself.
// Nothing is rendered: every draw is recorded with its texture, text, rectangle and colour.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public class GUIStyle
	{
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public GUIStyleState normal { get; } = new GUIStyleState();
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			StandIn.Engine.Record(new StandIn.Draw("image", position, color, image != null ? image.name : null, null, texCoords));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Color c = style != null ? style.normal.textColor : Color.white;
			c = new Color(c.r * contentColor.r, c.g * contentColor.g, c.b * contentColor.b, c.a * contentColor.a * color.a);
			StandIn.Engine.Record(new StandIn.Draw("label", position, c, null, text, new Rect()));
		}
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12 }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public class Event
	{
		public static Event current { get; set; }
		public EventType type { get; set; }
		// GUI coordinates: origin at the top left of the screen.
		public Vector2 mousePosition { get; set; }
		public int button { get; set; }
		public KeyCode keyCode { get; set; }
		public Event(EventType type) { this.type = type; }
	}

	public static class GL
	{
		public const int QUADS = 7;
		static readonly List<Vector3> verts = new List<Vector3>();
		static readonly List<Vector3> uvs = new List<Vector3>();
		static UnityEngine.Color col = UnityEngine.Color.white;
		static int depth;

		public static void PushMatrix() { depth++; }
		public static void PopMatrix() { depth--; }
		/// <summary>
		/// Empty in this stub; Unity sets an orthographic projection here, which Vertex3 assumes by
		/// treating x and y as 0..1 of the screen.
		/// </summary>
		public static void LoadOrtho() { }
		/// <summary>
		/// The mode is ignored in this stub and every four vertices make one quad, whereas Unity
		/// draws the primitive the mode names.
		/// </summary>
		public static void Begin(int mode) { verts.Clear(); uvs.Clear(); }
		public static void Color(Color c) { col = c; }
		public static void TexCoord(Vector3 v) { uvs.Add(v); }

		public static void Vertex3(float x, float y, float z)
		{
			verts.Add(new Vector3(x, y, z));
			// Only the box around the four vertices is recorded, so a rotated quad becomes its
			// bounding rectangle; Unity draws the quad itself.
			if (verts.Count == 4)
			{
				// Ortho space is 0..1 with its origin at the bottom left; record in screen pixels from the top left.
				float x0 = 1, y0 = 1, x1 = 0, y1 = 0;
				foreach (Vector3 v in verts)
				{
					x0 = System.Math.Min(x0, v.x); x1 = System.Math.Max(x1, v.x);
					y0 = System.Math.Min(y0, v.y); y1 = System.Math.Max(y1, v.y);
				}
				int w = Screen.width, h = Screen.height;
				Rect r = new Rect(x0 * w, (1 - y1) * h, (x1 - x0) * w, (y1 - y0) * h);
				Rect uv = new Rect();
				if (uvs.Count >= 4)
				{
					float u0 = 1, v0 = 1, u1 = 0, v1 = 0;
					foreach (Vector3 t in uvs)
					{
						u0 = System.Math.Min(u0, t.x); u1 = System.Math.Max(u1, t.x);
						v0 = System.Math.Min(v0, t.y); v1 = System.Math.Max(v1, t.y);
					}
					uv = new Rect(u0, v0, u1 - u0, v1 - v0);
				}
				Material m = StandIn.Engine.material;
				string tex = m == null ? null : (m.mainTexture != null ? m.mainTexture.name : m.name);
				StandIn.Engine.Record(new StandIn.Draw(uvs.Count >= 4 ? "glimage" : "quad", r, col, tex, null, uv));
				verts.Clear();
				uvs.Clear();
			}
		}

		public static void End() { verts.Clear(); uvs.Clear(); }
	}
}
