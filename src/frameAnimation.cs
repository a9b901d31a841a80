/*
 * Cycles the renderer's main texture through frames at fps frames per second. showHitFrame and
 * showTexture swap in a single texture and pause the cycle, and resume restarts it from the first
 * frame. Other scripts check isShowingHitFrame to control hit recovery.
 */
using UnityEngine;

public class frameAnimation : MonoBehaviour {
	
	public float fps = 1.0f;

	public Texture[] frames;
	public Texture hitFrame;
	
	private float nextFrame;
	private int currentFrame;
	
	private bool pause;
	
	void Start () {
		renderer.material.mainTexture = frames[currentFrame];
		nextFrame = Time.time + (1.0f / fps);
	}
	
	void Update () {
	
		if (!pause)
		{
			if (Time.time > nextFrame)
			{
		
				// The index wraps around, so with 4 frames, frame 3 advances to 0.
				currentFrame = ++currentFrame % frames.Length;
				
				renderer.material.mainTexture = frames[currentFrame];
		
				nextFrame = Time.time + (1.0f / fps);
			}
			
		}
	}
	
	public void showHitFrame()
	{
		renderer.material.mainTexture = hitFrame;
		pause = true;
	}
	
	public bool isShowingHitFrame()
	{
		// This compares texture references, so it is true only while hitFrame itself is shown.
		return renderer.material.mainTexture == hitFrame;
	}
	
	public void resume()
	{
		pause = false;
		// -1 makes the next advance land on frame 0; it comes at the old nextFrame, which may
		// already be past.
		currentFrame = -1;
	}
	
	public void pauseAnimation()
	{
		pause = true;
	}
	
	public void showTexture(Texture tex)
	{
		renderer.material.mainTexture = tex;
		
		pause = true;
	}
}
