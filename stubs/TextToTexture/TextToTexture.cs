// Stand-in of the TextToTexture renderer: it measures text on the font grid and returns a texture that records what was drawn where.
using UnityEngine;

public class TextToTexture
{
	readonly int fontCountX;

	public TextToTexture(Font customFont, int fontCountX, int fontCountY, PerCharacterKerning[] perCharacterKerning, bool supportSpecialCharacters)
	{
		this.fontCountX = fontCountX;
	}

	// One grid cell a character: the texture's width over the grid's columns, times the character size.
	public int CalcTextWidth(string text, int decalTextureSize, float characterSize)
	{
		return (int)(text.Length * characterSize * decalTextureSize / fontCountX);
	}

	public Texture2D CreateTextToTexture(string text, int textPlacementX, int textPlacementY, int decalTextureSize, float characterSize, float lineSpacing)
	{
		Texture2D texture = new Texture2D(decalTextureSize, decalTextureSize);
		texture.name = "\"" + text + "\" at " + textPlacementX + "," + textPlacementY + " on " + texture.name;
		return texture;
	}
}

public class PerCharacterKerning { }
