// Stand-in for 2D Toolkit's sprites: tk2dBaseSprite, tk2dSprite, tk2dClippedSprite,
// tk2dAnimatedSprite and tk2dSpriteCollectionData. Nothing is drawn. A collection here holds no
// art, only sprite names: a name gets the next free id the first time it is set, so spriteId
// tells which name was set (ids follow the order the names were first used).
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
    readonly List<string> names = new List<string>();

    internal int IdOf(string spriteName)
    {
        lock (names)
        {
            int id = names.IndexOf(spriteName);
            if (id < 0) { id = names.Count; names.Add(spriteName); }
            return id;
        }
    }
}

public class tk2dBaseSprite : MonoBehaviour
{
    tk2dSpriteCollectionData collection;

    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    public int spriteId { get; private set; }

    public tk2dSpriteCollectionData Collection
    {
        get { return collection ?? (collection = new tk2dSpriteCollectionData()); }
        set { collection = value; }
    }

    public void SetSprite(string name) { spriteId = Collection.IdOf(name); }
    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dSprite : tk2dBaseSprite { }

// The clip rectangle in sprite fractions, from (0,0) to (1,1) by default.
public class tk2dClippedSprite : tk2dBaseSprite
{
    Vector2 bottomLeft = new Vector2(0f, 0f), topRight = new Vector2(1f, 1f);

    public Vector2 clipTopRight { get { return topRight; } set { topRight = value; } }

    public Rect ClipRect
    {
        get { return new Rect(bottomLeft.x, bottomLeft.y, topRight.x - bottomLeft.x, topRight.y - bottomLeft.y); }
        set
        {
            bottomLeft = new Vector2(value.x, value.y);
            topRight = new Vector2(value.x + value.width, value.y + value.height);
        }
    }
}

public class tk2dAnimatedSprite : tk2dSprite
{
    internal string clipName;
    public void Play(string name) { clipName = name; }
}
