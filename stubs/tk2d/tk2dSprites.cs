// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite and its kinds) and sprite collection: they keep sprite name/id, colour, scale, size and sorting order; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

// Sprite names get ids in the order they are first named, so a name and its id always agree.
public class tk2dSpriteCollectionData
{
	internal static tk2dSpriteCollectionData shared = new tk2dSpriteCollectionData();
	readonly List<string> names = new List<string>();

	static tk2dSpriteCollectionData()
	{
		Engine.OnReset += () => shared = new tk2dSpriteCollectionData();
	}

	public int GetSpriteIdByName(string name)
	{
		int id = names.IndexOf(name);
		if (id >= 0) return id;
		names.Add(name);
		return names.Count - 1;
	}

	internal string NameOf(int id)
	{
		return id >= 0 && id < names.Count ? names[id] : "";
	}
}

public class tk2dSpriteDefinition
{
	public string name;
}

[RequireComponent(typeof(MeshRenderer))]
public abstract class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int SortingOrder;
	public int spriteId;

	public tk2dSpriteCollectionData Collection { get { return tk2dSpriteCollectionData.shared; } }
	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = Collection.NameOf(spriteId) }; } }

	public int GetSpriteIdByName(string name) { return Collection.GetSpriteIdByName(name); }
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
	public void SetSprite(string spriteName) { spriteId = GetSpriteIdByName(spriteName); }
	public void Build() { }
	public void ForceBuild() { }

	// The sprite's size before scaling: a unit square, or the dimensions of sliced and tiled sprites.
	protected virtual Vector2 Size { get { return Vector2.one; } }

	// Local bounds, centred on the object, scaled by the sprite's scale.
	public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(Size.x * scale.x, Size.y * scale.y, 0)); }
	public Bounds GetUntrimmedBounds() { return GetBounds(); }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50, 50);
	protected override Vector2 Size { get { return dimensions; } }
}

public class tk2dTiledSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50, 50);
	protected override Vector2 Size { get { return dimensions; } }
}

// A sprite filled round its centre up to a fraction.
public class tk2dRadialSprite : tk2dSprite
{
	public enum ROTATIONWAY { clockwise, clockwise_counter }

	public float value = 1f;
	public ROTATIONWAY rotationWay;

	public void SetValue(float newValue, ROTATIONWAY way)
	{
		value = Mathf.Clamp01(newValue);
		rotationWay = way;
	}
}
