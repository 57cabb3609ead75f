// Stand-in for the engine's UI and Advertisements namespaces: only what the game's scripts use.
namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}

	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.Advertisements { }
