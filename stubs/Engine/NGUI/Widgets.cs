// Stand-in for NGUI's widgets: UIWidget, UILabel, UISprite, UISlicedSprite, UITexture, and the
// UIFont/UIAtlas they refer to. Nothing is drawn: they keep the text, sprite names, colours and
// references that the scripts set.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
}

public class UILabel : UIWidget
{
    string label = "";

    // null is stored as "", as NGUI does.
    public string text { get { return label; } set { label = value ?? ""; } }
    public UIFont font { get; set; }
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; }
    public UIAtlas atlas { get; set; }
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
}

public class UIFont : MonoBehaviour { }

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial { get; set; }
}
