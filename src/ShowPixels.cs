/*
 * Reveals a sprite step by step. Awake swaps in a fully transparent copy of the sprite's texture.
 * Pixel then copies the original's columns into it in strips jump wide, one strip per frame, and
 * loads nextLevel when finished. The other methods hide or reveal rows in jump-sized steps, using
 * the field visibleRows.
 */
using UnityEngine;
using System.Collections;

public class ShowPixels : MonoBehaviour {

	private Sprite originalSprite;
	private Texture2D originalSpriteTexture;
	private Texture2D originalTextureDummy;
	private Texture2D maskedSprite;
	private Color [] colorPixel;

	public int nextLevel;

	/// <summary>
	/// Number of strips the width is cut into; with width 500 and 5, jump is 100, so Pixel covers
	/// the width in about five frames.
	/// </summary>
	public float constIncrement = 5;

	private float jump;
	private float visibleRows;
	
	// Use this for initialization
	void Awake () {
		
		// Must run first, because jump, visibleRows and Pixel all read maskedSprite.
		CreateDummySprite ();
		
		jump = maskedSprite.width / constIncrement ;
		visibleRows = maskedSprite.height;
		StartFiling ();
		
	}
	
	public void CreateDummySprite()
	{
	
		originalSprite = this.GetComponent <SpriteRenderer>().sprite;
		
		originalSpriteTexture = originalSprite.texture;
		
		int width = originalSpriteTexture.width;
		int height = originalSpriteTexture.height;
		
		// RGBA32 so the alpha can be stored; only this copy is written, and the original texture
		// is only read.
		originalTextureDummy = new Texture2D(width,height,TextureFormat.RGBA32,false);
		
		Color[] pixels = originalSprite.texture.GetPixels(0,0,width,height);
		
		for(int i = 0; i < pixels.Length; i++){
			pixels[i].a = 0.0f;
		}
		
		originalTextureDummy.SetPixels(pixels);
		originalTextureDummy.Apply();
		
		// Uses the original rect, a centred pivot and 100 pixels per unit, so the blank sprite
		// lines up where the original was.
		this.GetComponent <SpriteRenderer>().sprite = Sprite.Create (originalTextureDummy, originalSprite.rect, new Vector2 (0.5f,0.5f), 100);
		
		maskedSprite = this.GetComponent <SpriteRenderer>().sprite.texture;
		
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void StartFiling(){
		StartCoroutine (Pixel ());
	}
	#region Showing Pixel

	public IEnumerator Pixel(){

		// The reveal keeps its own column position, so the row position used by PixelbyPixel is
		// unchanged.
		float i = 0;

		while (i < maskedSprite.width){

			// The inclusive bound copies jump + 1 columns, so each strip overlaps the next by one
			// column; the last strip stops at the texture's last column.
			for(float j = i; j <= jump + i && j < maskedSprite.width; j++){


				colorPixel = originalSpriteTexture.GetPixels((int)j , 0, 1, maskedSprite.height);

				maskedSprite.SetPixels((int)j,0,1,maskedSprite.height,colorPixel);

			}

			maskedSprite.Apply();

			// Waits one frame per strip, so each strip appears on its own frame.
			yield return null;
			
			i += jump;

		}

		Application.LoadLevel(nextLevel);
		StopCoroutine(Pixel());
	}
	#endregion	


	#region Hiding Pixel

	public IEnumerator PixelrReverse(){

		float i = maskedSprite.height;
		
		while (i > 0){
			
			// Hides the jump rows below i, down to row 0 at the most.
			for(float j = i - 1; j > i - 1 - jump && j >= 0; j--){


				colorPixel = originalSpriteTexture.GetPixels(0 , (int)j, maskedSprite.width, 1);
				
				for(int z = 0; z < colorPixel.Length; z++){

					colorPixel[z].a = 0;
				}

				maskedSprite.SetPixels(0,(int)j,maskedSprite.width,1,colorPixel);

			}
			
			maskedSprite.Apply();
			
			yield return null;
			
			i-=jump;
			
		}


	}

	#endregion
	#region Showing Pixel byPixel
	public void PixelbyPixel(){
		
		if(visibleRows < maskedSprite.height){

			// Shows again the jump rows from visibleRows up, the band the last PixelbyPixelReverse hid.
			for(float j = Mathf.Max(visibleRows, 0); j < jump + visibleRows; j++){

					colorPixel = originalSpriteTexture.GetPixels(0,(int)j , maskedSprite.width, 1);

					maskedSprite.SetPixels(0,(int)j,maskedSprite.width,1,colorPixel);
			}
				
			maskedSprite.Apply();
			
			visibleRows+=jump;
		}

	}

	public void PixelbyPixelReverse(){

		if(visibleRows > 0){
		
			// Hides the jump rows below visibleRows, down to row 0 at the most.
			for(float j = visibleRows - 1; j > visibleRows - 1 - jump && j >= 0; j--){
								
				colorPixel = originalSpriteTexture.GetPixels(0 , (int)j, maskedSprite.width, 1);
				
				for(int z = 0; z < colorPixel.Length; z++){
					
					colorPixel[z].a = 0;
				}
				
				maskedSprite.SetPixels(0,(int)j,maskedSprite.width,1,colorPixel);
				
			}
			
			maskedSprite.Apply();
			
			visibleRows-=jump;

			}else{

			}

	}
	#endregion	
}
