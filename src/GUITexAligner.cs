using UnityEngine;
using System.Collections;

/// <summary>
/// Aligns the pixel inset to screen edges or centre after a short delay; iPad devices are skipped
/// entirely.
/// </summary>
[RequireComponent (typeof (GUITexture))]
public class GUITexAligner : MonoBehaviour
{	
    public bool alignRight;
	public bool alignLeft;
	
    public bool alignTop;
	public bool alignBottom;
	
	public bool horizontalCenter;
	public bool verticalCenter;
	
	public Vector2 offset;
	public Vector2 size;
	
	private float x;
	private float y=-1;
	private Vector2 baseSize;	// the size before any device scaling
	
    // Use this for initialization
    void Start ()
	{
		if(GameMgr.Inst.GetDeviceGeneration()!=GameMgr.iDevice.iPad)
			StartCoroutine(SetXY());
    }
	
	/// <summary>
	/// Later flags win: centre overrides right/left and top/bottom because it is tested after them.
	/// </summary>
	IEnumerator SetXY()
	{
		
		// Waits half a second before reading Screen and the camera sizes.
		yield return new WaitForSeconds(0.5f);
		
		// Each run starts from the unscaled size, so a rerun scales it only once.
		if(baseSize == Vector2.zero)
			baseSize = new Vector2(guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		SetSize(baseSize);
		
		if(alignRight)
			x = Screen.width - guiTexture.pixelInset.width;
		
		if(alignLeft)
			x = 0;
		
		if(alignTop)
			y = Screen.height - guiTexture.pixelInset.height;
		
		if(alignBottom)
			y = 0;
		
		if(horizontalCenter)
			x = Screen.width/2 - guiTexture.pixelInset.width/2;
		
		if(verticalCenter)
			y = Screen.height/2 - guiTexture.pixelInset.height/2;
	
		
		
		// Offset is added after alignment, so it shifts from the aligned edge rather than
		// replacing it; x and y keep the alignment alone, so no pass or run adds it twice.
		guiTexture.pixelInset = new Rect( x + offset.x, y + offset.y, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		
		
		// Runs after the first pass, so the size read here already holds that pass's result and is
		// doubled from it.
		if(GameMgr.deviceGeneration == GameMgr.iDevice.gen4G)
		{
			
			if(alignRight)
				x = Screen.width - guiTexture.pixelInset.width*2;
			
			if(alignLeft)
				x = 0;
			
			if(alignTop)
				y = Screen.height - guiTexture.pixelInset.height*2;
			
			if(alignBottom)
				y = 0;
			
			if(horizontalCenter)
				x = Screen.width/2 - guiTexture.pixelInset.width*2/2;
			
			if(verticalCenter)
				y = Screen.height/2 - guiTexture.pixelInset.height*2/2;
			
			
			
			guiTexture.pixelInset = new Rect( x + offset.x, y + offset.y, guiTexture.pixelInset.width*2, guiTexture.pixelInset.height*2);
		}
		
		// Scales width by 2.366 but height by 2, and measures against the side camera's pixel size
		// rather than the screen.
		if(GameMgr.deviceGeneration == GameMgr.iDevice.gen5G)
		{
			Debug.Log(name+" camera Pixel width: "+GameMgr.Inst.sideCamera.camera.pixelWidth);
			Debug.Log(name+" scree  width: "+Screen.width);
			
			if(alignRight)
				x = GameMgr.Inst.sideCamera.camera.pixelWidth - guiTexture.pixelInset.width*2.366f;
			
			if(alignLeft)
				x = 0;
			
			if(alignTop)
				y = GameMgr.Inst.sideCamera.camera.pixelHeight - guiTexture.pixelInset.height*2;
			
			if(alignBottom)
				y = 0;
			
			if(horizontalCenter)
				x = GameMgr.Inst.sideCamera.camera.pixelWidth/2 - guiTexture.pixelInset.width*2.366f/2;
			
			if(verticalCenter)
				y = GameMgr.Inst.sideCamera.camera.pixelHeight/2 - guiTexture.pixelInset.height*2/2;
			
			
			
			guiTexture.pixelInset = new Rect( x + offset.x, y + offset.y, guiTexture.pixelInset.width*2.366f, guiTexture.pixelInset.height*2);
		}
	}
	
	/// <summary>
	/// Reruns the whole alignment from the unscaled size.
	/// </summary>
	public void SetOffset( Vector2 newOffset)
	{
		offset	=	newOffset;
		
		StartCoroutine(SetXY());
		
	}
	
	/// <summary>
	/// Keeps position unchanged; a later SetXY will realign using this new size.
	/// </summary>
	public void SetSize( Vector2 newSize)
	{
		baseSize = newSize;
		guiTexture.pixelInset = new Rect( guiTexture.pixelInset.x, guiTexture.pixelInset.y, newSize.x, newSize.y);
	}
}
