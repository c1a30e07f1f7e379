// Replacement for NGUI's UISlicedSprite: called members only, draws nothing.
public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}
