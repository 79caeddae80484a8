// Plain stand-in for 2D Toolkit's tk2dSprite and tk2dClippedSprite: they keep the sprite name and clip rectangle set on them.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}
