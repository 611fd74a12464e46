/*
 * Plain stand-in for the Unity engine's UI (not the engine): what a text or an image shows.
 */
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}
