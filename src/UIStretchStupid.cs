/*
 * Same screen-fitted scaling as UIStretchGrid without the panel clipping: each Update sets the x
 * and y scale from the camera's pixel size, and m_runOnlyOnce removes the component after the
 * first pass in play mode.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/StretchStupid")]
public class UIStretchStupid : MonoBehaviour
{
  public Camera m_uiCamera;
  private Transform m_trans;
  private UIRoot m_root;
  public bool m_runOnlyOnce;
  private Rect m_rect;
  private Vector2 m_relativeSize = new Vector2(0.001041667f, 0.001041667f);
  private float m_ratioMin = 1.5f;
	
  private void Start()
  {
    if (m_uiCamera == null) m_uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
    m_root = NGUITools.FindInParents<UIRoot>(gameObject);
    this.Update();
  }
 
  private void Awake()
  {
    this.m_trans = this.transform;
  }
  private void Update()
  {
    if (m_uiCamera != null)
    {
      float _pixelSizeAdjustment = 1f;
      m_rect = m_uiCamera.pixelRect;
      if (m_root != null) _pixelSizeAdjustment = m_root.pixelSizeAdjustment;
      float width = m_rect.width;
      float height = m_rect.height;
      // For a 1280 by 720 camera with activeHeight 640, the sides become about 1138 by 640.
      if (_pixelSizeAdjustment != 1f && height > 1f)
      {
        float _scale = m_root.activeHeight / height;
        width *= _scale;
        height *= _scale;
      }
      Vector3 newLocalScale = this.m_trans.localScale;
      float temp = height / width;
      // Areas at least 1.5 times as high as wide scale by width × 1.5, all others by height.
      if (temp >= m_ratioMin)
      {
        newLocalScale.x = this.m_relativeSize.x * width * m_ratioMin;
        newLocalScale.y = this.m_relativeSize.y * width * m_ratioMin;
      }
      else
      {
        newLocalScale.x = this.m_relativeSize.x * height;
        newLocalScale.y = this.m_relativeSize.y * height;
      }
			
      // Written only when changed, avoiding a transform write each frame.
      if (this.m_trans.localScale != newLocalScale) this.m_trans.localScale = newLocalScale;
      if (this.m_runOnlyOnce && Application.isPlaying) UnityEngine.Object.Destroy(this);
    }
  }
}
