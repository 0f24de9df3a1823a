/*
 * Plays a sprite-sheet animation. It scales the main texture to one cell of a column-by-row grid
 * and moves the texture offset to the next cell every 1/fps seconds, looping back to the first
 * cell.
 */
using UnityEngine;

public class JumpCellAnimation : MonoBehaviour 
{
	public int fps;
	public int column;
	public int row;
	
	float timer;
	float timeStep;
	
	Vector2[] offsets;
	int curOffsetIndex;

	// Use this for initialization
	void Start () 
	{
		timeStep = 1f/fps;		
		float stepx = 1f / column;
		float stepy = 1f / row;
		renderer.material.mainTextureScale = new Vector2(stepx, stepy);
		
		offsets = new Vector2[column*row];
		for(int iy=0; iy < row; iy++)
		{
			for(int ix=0; ix < column; ix++)
			{
				// Cells are row-major, e.g. with 4 columns and 2 rows, cell (1,1) is index 5 at
				// offset (0.25, 0.5).
				int index = iy * column + ix;
				
				offsets[index] = new Vector2();
				offsets[index].x = stepx * ix;
				offsets[index].y = stepy * iy;
			}			
		}		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(renderer == null)
			return;
		
		timer += Time.deltaTime;
		
		if(timer >= timeStep)
		{
			timer = 0;
			
			// The index advances before it is applied, so the first frame change shows cell 1, and
			// cell 0 appears only after a wrap.
			curOffsetIndex ++;
			if(curOffsetIndex >= offsets.Length)
			{
				curOffsetIndex = 0;
			}
			
			renderer.material.mainTextureOffset = offsets[curOffsetIndex];
		}
	}
}
