// Stand-in for the 2D Toolkit plug-in: sprites and their collections, and animated sprites whose clips are blank
// placeholders of 8 frames that play once, call the event delegate on each frame reached and the complete delegate at the end.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : Object { }

public class tk2dSpriteAnimationFrame { }

public class tk2dSpriteAnimationClip
{
	/// <summary>
	/// Every clip here has eight blank frames and plays once, unlike 2D Toolkit, where frames,
	/// speed and wrap mode come from the clip's library.
	/// </summary>
	public const int frameCount = 8;
	public string name;
	public float fps = 15;
	static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

	internal int id { get { int i; if (!ids.TryGetValue(name, out i)) ids[name] = i = ids.Count; return i; } }

	// The playback of one clip: which frames it reached and whether it ended.
	internal class Playing
	{
		public tk2dSpriteAnimationClip clip;
		public float time;
		public int frame = -1;

		public bool Advance(float dt, System.Action<tk2dSpriteAnimationFrame, int> onFrame)
		{
			time += dt;
			int reached = System.Math.Min((int)(time * clip.fps), frameCount - 1);
			while (frame < reached)
			{
				frame++;
				onFrame(new tk2dSpriteAnimationFrame(), frame);
			}
			return time >= frameCount / clip.fps;
		}
	}
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public void SetSprite(int id) { spriteId = id; }
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);
	public delegate void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum);
	public AnimationCompleteDelegate animationCompleteDelegate;
	public AnimationEventDelegate animationEventDelegate;
	public string defaultClip = "default";
	public bool playAutomatically;
	tk2dSpriteAnimationClip.Playing playing;

	void Start() { if (playAutomatically) Play(); }
	public void Play() { Play(defaultClip); }
	/// <summary>
	/// Any name starts a clip here, even one that no library defines.
	/// </summary>
	public void Play(string name) { playing = new tk2dSpriteAnimationClip.Playing { clip = new tk2dSpriteAnimationClip { name = name } }; }

	void Update()
	{
		tk2dSpriteAnimationClip.Playing now = playing;
		if (now == null) return;
		bool end = now.Advance(Time.deltaTime, (frame, n) => { if (animationEventDelegate != null && playing == now) animationEventDelegate(this, now.clip, frame, n); });
		if (!end || playing != now) return;
		playing = null;
		if (animationCompleteDelegate != null) animationCompleteDelegate(this, now.clip.id);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	float fps = 15;
	tk2dSpriteAnimationClip.Playing playing;

	public float ClipFps
	{
		get { return fps; }
		set { fps = value; if (playing != null) playing.clip.fps = value; }
	}

	public void Play(string name) { playing = new tk2dSpriteAnimationClip.Playing { clip = new tk2dSpriteAnimationClip { name = name, fps = fps } }; }

	void Update()
	{
		tk2dSpriteAnimationClip.Playing now = playing;
		if (now == null || !now.Advance(Time.deltaTime, (frame, n) => { })) return;
		playing = null;
		if (AnimationCompleted != null) AnimationCompleted(this, now.clip);
	}
}
