using System;
using UnityEngine;

/// <summary>
/// Only the reported sprite type differs; everything else is inherited.
/// </summary>
[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
    // literally a copy of UISlicedSprite so we just inherit
    public override Type type { get { return Type.Tiled; } }
}
