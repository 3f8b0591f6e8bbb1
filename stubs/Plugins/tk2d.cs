// Stand-in for the 2D Toolkit plug-in's sprites, camera and progress bar, written from the game's
// calls: they keep what the game sets on them; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Texture texture;
}

public class tk2dClippedSprite : tk2dSprite
{
	/// <summary>The part of the sprite shown, in 0..1 of its width and height.</summary>
	public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);
}

public class tk2dCamera : MonoBehaviour { }

public class tk2dUIProgressBar : MonoBehaviour
{
	float value;
	/// <summary>From 0 to 1.</summary>
	public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class tk2dSpriteFromTexture : MonoBehaviour
{
	public Texture texture;

	/// <summary>Makes the object's sprite show the texture.</summary>
	public void ForceBuild() {
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if (!sprite)
			sprite = gameObject.AddComponent<tk2dSprite>();
		sprite.texture = texture;
	}
}
