/*
 * Builds solid-colour textures, black unless a colour is given, by setting every pixel and then
 * calling Apply.
 */
using UnityEngine;

public class TextureHelper : MonoBehaviour {
	public static Texture2D CreateTexture(int width, int height) {
		return CreateTexture(width, height, Color.black);
	}
	
	public static Texture2D CreateTexture(int width, int height, Color color) {
		Texture2D texture = new Texture2D(width, height);
		
		for (int x = 0; x < width; x++) {
			for (int y = 0; y < height; y++) {
				texture.SetPixel(x, y, color);
			}
		}
		// Apply uploads the SetPixel changes to the GPU; without it the texture renders without
		// the new colours.
		texture.Apply();
		return texture;
	}
	
	public static Texture2D Create1x1Texture() {
		return Create1x1Texture(Color.black);
	}
	
	public static Texture2D Create1x1Texture(Color color) {
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, color);
		texture.Apply();
		return texture;
	}
}
