// Stand-in for NGUI's panels, lists and controls: UIPanel, UIRoot, UITable, UIGrid,
// UIDraggablePanel, UIViewport, UIDraggableCamera (with this game's local additions rect,
// setIsLockingHead and stopmove), UIDragCamera, UICenterOnChild, UIButtonScale, UISlider.
// There is no layout, dragging or input here: they keep their values; a repositionNow request is
// taken (and cleared) on the next Update.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float panelAlpha = 1f;

    public Vector4 clipRange { get; set; }
    public float alpha { get { return panelAlpha; } set { panelAlpha = Mathf.Clamp(value, 0f, 1f); } }
}

// Pixel-perfect: the UI height is the screen height.
public class UIRoot : MonoBehaviour
{
    public int activeHeight { get { return Screen.height; } }
    public float pixelSizeAdjustment { get { return 1f; } }
}

public class UITable : MonoBehaviour
{
    public bool repositionNow;
    void Update() { repositionNow = false; }
}

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
    void Update() { repositionNow = false; }
}

public class UIDraggablePanel : MonoBehaviour { }

public class UIViewport : MonoBehaviour
{
    public Transform topLeft;
    public Transform bottomRight;
}

public class UIDraggableCamera : MonoBehaviour
{
    // Local additions: the drag bounds offset, a lock on dragging while heads load, and a stop of
    // the drag momentum (there is none here).
    public Vector3 rect;
    internal bool lockingHead;

    public void setIsLockingHead(bool isLocking) { lockingHead = isLocking; }
    public void stopmove() { }
}

public class UIDragCamera : MonoBehaviour
{
    public UIDraggableCamera draggableCamera;
}

public class UICenterOnChild : MonoBehaviour
{
    public SpringPanel.OnFinished onFinished;
}

public class UIButtonScale : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
    float value;

    // Kept between 0 and 1.
    public float sliderValue { get { return value; } set { this.value = Mathf.Clamp(value, 0f, 1f); } }
}
