/*
 * Flips a SpriteRenderer through a sprite array at framesPerSecond. It keeps leftover time between
 * frames, loops or stops on the first frame at the end, and restarts whenever it is enabled or
 * Play is called.
 */
using UnityEngine;

public class SpriteAnimator : MonoBehaviour
{
	public Sprite[] sprites;
	public float framesPerSecond;
	public bool IsPlayOnEnable = true;
	public bool IsLoop = true;
	
	SpriteRenderer spriteRenderer;
	private int mCurIndex = 0;
	private bool mActive = true;
	private float mUpdate;
	private float mDelta;
	void OnEnable()
	{
		mCurIndex = 0;
		if(IsPlayOnEnable)
		{
			mActive = true;
		}
		else
		{
			mActive = false;
		}
		mDelta = 0;
	}
	
	void Start ()
	{
		spriteRenderer = renderer as SpriteRenderer;
		
		if(framesPerSecond > 0){
			mUpdate = Time.time + 1/(framesPerSecond);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(mActive && framesPerSecond != 0 && sprites != null && sprites.Length > 0){
			mDelta += Time.deltaTime;
			float rate = 1.0f / framesPerSecond;
			// Advances at most one frame per Update. Leftover time is kept, so with 10 fps (a rate
			// of 0.1) a stored 0.13 becomes 0.03.
			if(rate < mDelta)
			{
				mDelta = (rate > 0f) ? mDelta - rate : 0;
				
				mCurIndex++;
				if( mCurIndex >= sprites.Length)
				{
					mCurIndex = 0;
					// When the array wraps, a non-looping animation turns inactive and the branch
					// below shows sprites[0].
					mActive = IsLoop;
				}
				
				if(spriteRenderer != null)
				{
					if(mActive)
					{
						spriteRenderer.sprite = sprites[mCurIndex];
					}
					else
					{
						spriteRenderer.sprite = sprites[0];
					}
				}
				
			}
		}
		
	}
	
	public void Play()
	{
		mCurIndex = 0;
		mActive = true;
		mDelta = 0;
	}
	
}
