/*
 * Plays a sprite-sheet animation by shifting and scaling the main texture of the renderer's
 * material every frame. Elapsed time and fps pick the cell, which wraps after totalCells. The cell
 * is placed on a colCount by rowCount grid, counted from colNumber and rowNumber.
 */
using UnityEngine;

public class AnimatedTextureUV : MonoBehaviour {
	public int colCount = 4;
	public int rowCount = 4;
	
	public int rowNumber = 0; //Zero Indexed
	public int colNumber = 0; //Zero Indexed
	public int totalCells = 4;
	public int fps = 10;
	private Vector2 offset;
	
	void Update() {
	SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps){
		// At fps 10 and 2.35 seconds, index is 23, and 23 % 4 = 3 with totalCells 4.
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells; 
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
        Vector2 size = new Vector2(sizeX,sizeY);
		
		// split into horizontal and vertical index
		var uIndex = index % colCount; 
		var vIndex = index / colCount;
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert
        float offsetX = (uIndex+colNumber) * size.x;
        // With rowCount 4 and a total row of 1, offsetY is 0.75 - 0.25 = 0.5.
        float offsetY = (1.0f - size.y) - (vIndex+rowNumber) * size.y; 
        Vector2 offset = new Vector2(offsetX,offsetY);
			
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
	}
}
