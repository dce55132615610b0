// Stand-in for the EZ GUI sprite and control plug-in: the sprites. PackedSprite keeps its hidden
// flag and plays its animations frame by frame in real (unscaled) time, as the plug-in's animation
// pump does; SpriteText keeps its text and hidden flag. Nothing is drawn.
using UnityEngine;

/// One animation of a sprite. Its frame count, frame rate and loops are the scene's data; a
/// sprite asked for an animation the scene did not describe gets a still one of one frame.
public class UVAnimation
{
	public string name;
	public int index;
	public int frameCount = 1;
	public float framerate = 15f;
	/// 0 plays once and stays on the last frame, -1 loops for ever, n plays n more times.
	public int loopCycles;
	int curFrame;
	int loopsDone;

	public int GetCurPosition() { return curFrame; }
	public void SetCurrentFrame(int frame) { curFrame = Mathf.Clamp(frame, 0, frameCount - 1); }

	internal void Reset() { curFrame = 0; loopsDone = 0; }

	/// Moves to the next frame; false once the animation has ended.
	internal bool Step()
	{
		if (curFrame < frameCount - 1) { curFrame++; return true; }
		if (loopCycles >= 0 && loopsDone >= loopCycles) return false;
		loopsDone++;
		curFrame = 0;
		return true;
	}

	internal UVAnimation Copy() { return (UVAnimation)MemberwiseClone(); }
}

public class PackedSprite : MonoBehaviour
{
	public UVAnimation[] animations = new UVAnimation[0];
	public bool playAnimOnStart;
	public int defaultAnim;
	bool hidden;
	UVAnimation curAnim;
	bool playing;
	bool paused;
	float lastTime;
	float frameTime;

	void Awake()
	{
		// Each copy of a sprite plays its own animations, as Unity's Instantiate gives it its own.
		UVAnimation[] own = new UVAnimation[animations.Length];
		for (int i = 0; i < own.Length; i++) own[i] = animations[i].Copy();
		animations = own;
	}

	void Start()
	{
		if (playAnimOnStart && curAnim == null) PlayAnim(defaultAnim);
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float elapsed = now - lastTime;
		lastTime = now;
		if (curAnim == null || !playing || paused || curAnim.framerate <= 0f) return;
		frameTime += elapsed;
		float perFrame = 1f / curAnim.framerate;
		while (playing && frameTime >= perFrame)
		{
			frameTime -= perFrame;
			playing = curAnim.Step();
		}
	}

	public void Hide(bool tf) { hidden = tf; }
	public bool IsHidden() { return hidden; }

	/// Plays the animation from its first frame.
	public void PlayAnim(int index)
	{
		curAnim = Anim(index);
		curAnim.Reset();
		playing = true;
		paused = false;
		frameTime = 0f;
		lastTime = Time.realtimeSinceStartup;
	}

	/// Plays the animation unless it is the one already playing.
	public void DoAnim(int index)
	{
		if (curAnim == null || curAnim.index != index || !playing || paused) PlayAnim(index);
	}

	/// Stops the animation and goes back to its first frame.
	public void StopAnim()
	{
		playing = false;
		paused = false;
		if (curAnim != null) curAnim.Reset();
	}

	public void PauseAnim() { paused = true; }

	public void UnpauseAnim()
	{
		if (!paused) return;
		paused = false;
		lastTime = Time.realtimeSinceStartup;
	}

	public UVAnimation GetCurAnim() { return curAnim; }
	public int CurAnimIndex { get { return curAnim == null ? -1 : curAnim.index; } }
	public bool IsAnimating() { return playing && !paused; }
	public bool IsPaused() { return paused; }

	UVAnimation Anim(int index)
	{
		if (index >= animations.Length)
		{
			UVAnimation[] more = new UVAnimation[index + 1];
			for (int i = 0; i < more.Length; i++)
				more[i] = i < animations.Length ? animations[i] : new UVAnimation { index = i };
			animations = more;
		}
		animations[index].index = index;
		return animations[index];
	}
}

public class SpriteText : MonoBehaviour
{
	string text = "";
	bool hidden;

	public string Text { get { return text; } set { text = value; } }
	public void Hide(bool tf) { hidden = tf; }
	public bool IsHidden() { return hidden; }
}
