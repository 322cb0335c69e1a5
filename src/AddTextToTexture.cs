/*
 * Builds a texture from a grid-based bitmap font and assigns it to a material texture slot, then
 * clears that slot when the application quits. Update calls CreateAndAddTextToTexture on every
 * frame until hasTextTextureBeenSet is raised, so the texture is normally built once. The text is
 * measured, centred horizontally on a square texture decalTextureSize pixels wide and drawn at row
 * textPlacementY.
 */
using UnityEngine;

public class AddTextToTexture : MonoBehaviour {

	private const string TEXT_TEXTURE_ID = "_MainTex";
	
	public Font customFont;
	public int fontCountX;
	public int fontCountY;

	
	public string text;
	
	public float lineSpacing = 1.0f;
	
	public int decalTextureSize = 1024;
	public int textPlacementY = 0;
	
	public float characterSize = 1.0f;
    
	public string textureID = TEXT_TEXTURE_ID;
	
	public PerCharacterKerning[] perCharacterKerning;

    private int maxTextWidth = 280;
	
	public Material mat;
	
	/// <summary>
	/// Raised only at the end of CreateAndAddTextToTexture. It gates both the per-frame build in
	/// Update and the clearing in OnApplicationQuit.
	/// </summary>
	private bool hasTextTextureBeenSet = false;

	public void Start() {
	}
	
	public void Update() {
		if(!hasTextTextureBeenSet) {
			CreateAndAddTextToTexture();
		}
	}
	
	public void CreateAndAddTextToTexture() {
		TextToTexture textToTexture = new TextToTexture(customFont, fontCountX, fontCountY, perCharacterKerning, true);
        int textWidth = textToTexture.CalcTextWidth(text, decalTextureSize, characterSize);
        // Integer centring, with any odd pixel dropped: a 1024 texture and a measured width of 280
        // give textX = (1024 - 280) / 2 = 372.
        int textX = ((decalTextureSize - textWidth) / 2);
        Texture2D textTexture = textToTexture.CreateTextToTexture(text, textX, textPlacementY, decalTextureSize, characterSize, lineSpacing);
		mat.SetTexture(textureID, textTexture);
		// Set only after SetTexture has succeeded, so if an earlier step throws, Update tries the
		// whole build again on the next frame.
		hasTextTextureBeenSet = true;
	}
	
	public void OnApplicationQuit() {
		if(hasTextTextureBeenSet) {
			mat.SetTexture(textureID, null);
		}
	}

    private float[] DefaultCharacterKerning() {
        double[] widths = {0.201, 0.201, 0.256, 0.401, 0.401, 0.641, 0.481, 0.138, 0.24, 0.24, 0.281, 0.421, 
                                     0.201, 0.24, 0.201, 0.201, 0.401, 0.353, 0.401, 0.401, 0.401, 0.401, 0.401, 0.401, 0.401,
                                     0.401, 0.201, 0.201, 0.421, 0.421, 0.421, 0.401, 0.731, 0.481, 0.481, 0.52, 0.481, 0.481, 
                                     0.44, 0.561, 0.52, 0.201, 0.36, 0.481, 0.401, 0.6, 0.52, 0.561, 0.481, 0.561, 0.52, 0.481, 
                                     0.44, 0.52, 0.481, 0.68, 0.481, 0.481, 0.44, 0.201, 0.201, 0.201, 0.338, 0.401, 0.24, 0.401, 
                                     0.401, 0.36, 0.401, 0.401, 0.189, 0.401, 0.401, 0.16, 0.16, 0.36, 0.16, 0.6, 0.401, 0.401, 0.401, 
                                     0.401, 0.24, 0.36, 0.201, 0.401, 0.36, 0.52, 0.36, 0.36, 0.36, 0.241, 0.188, 0.241, 0.421 };
                                     
        // Converts the double table to floats entry by entry, keeping the same length and order.
        float[] widthsFloat = new float[widths.Length];
        
        for(int i = 0; i < widthsFloat.Length; i++) {
            widthsFloat[i] = (float)widths[i];
        }
        return widthsFloat;
    }

}
