using UnityEngine;

public class charAnimation : MonoBehaviour {

	public int colCount = 4;
	public int rowCount = 4;
	public int rowNumber;
	public int colNumber;
	public int totalCells = 4;
	public int fps=10;
	private int frametime;
	public int timer;
	public int colCount2 = 4;
	public int rowCount2 = 4;
	public int rowNumber2;
	public int colNumber2;
	public int totalCells2 = 4;
	public int fps2=10;

	private int currframe;
	
	private Vector2 offset;

	private bool onef;
	
	public bool sawake;


	
	public void setNumbers(int col,int row,int rownum,int colnum,int totcells,int frames){
		colCount=col;
		rowCount=row;
		rowNumber=rownum;
		colNumber=colnum;
		totalCells=totcells;
		fps=frames;
	}
	
	//one time play animation
	//time is play time before returning to normal
	public void playOnce(int col,int row,int rownum,int colnum,int totcells,int frames,int time,bool one=false){
		colCount2=col;
		rowCount2=row;
		rowNumber2=rownum;
		colNumber2=colnum;
		totalCells2=totcells;
		fps2=frames;
		timer=time;
		onef=one;
	}

	void Awake(){
		if(sawake){
			SetSpriteAnimation (colCount, rowCount, rowNumber, colNumber, totalCells, fps);
		}
	}
	void Update () {
		if (timer > 0) { //timer can count to stop/control a one time animation type
						timer--;
						SetSpriteAnimation (colCount2, rowCount2, rowNumber2, colNumber2, totalCells2, fps2,onef);
				}
		if (timer == 0) {
						SetSpriteAnimation (colCount, rowCount, rowNumber, colNumber, totalCells, fps);
						onef=true;
				}
		if(frametime>0){
			frametime--;
			}
		}
	
	//fps 10 is good
	public void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber,int totalCells,int fps, bool oneframer=false){

		int index = currframe;
		index = index % totalCells; //gets current frame
		
			float sizeX = 1.0f /colCount;
			float sizeY = 1.0f / rowCount;
			var size = new Vector2(sizeX,sizeY);
			
		var u = index % colCount;
		var v = index / colCount;
		
		float offsetX = (u+colNumber) * size.x;
		float offsetY = (1.0f - size.y) - (v+rowNumber) * size.y; //1-size.y means get to bottom left of sprite sheet, -v... is where you want it to start from
		var offset = new Vector2(offsetX,offsetY);


		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);

			
		if(frametime<=0){
			currframe++;
			frametime=fps;
		}
		if(currframe>totalCells-1){
			if(!oneframer)timer=0;
			currframe=0;
		}
	}
}
