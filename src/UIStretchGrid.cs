/*
 * Component running in editor and play mode that, each Update, scales its transform from the
 * camera's pixel size and stretches its parent UIPanel's clip range by the same factors;
 * m_runOnlyOnce removes it after the first pass in play mode.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/StretchGrid")]
public class UIStretchGrid : MonoBehaviour
{
  public Camera m_uiCamera;
  public bool m_runOnlyOnce;
  public Vector4 m_panelClipRange = new Vector4();
  private Transform m_trans;
  private UIRoot m_root;
  private Rect m_rect;
  private Vector2 m_relativeSize = new Vector2(0.001041667f, 0.001041667f);
  private float m_ratioMin = 1.5f;
  private UIPanel m_parentPanel;
	
  private void Start()
  {
    if (m_uiCamera == null) m_uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
    m_root = NGUITools.FindInParents<UIRoot>(gameObject);
    m_parentPanel = NGUITools.FindInParents<UIPanel>(gameObject);
    // Running Update at once applies the scale before the first frame.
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
      // With pixel size adjustment active, both sides are rescaled so height equals the root's
      // activeHeight, keeping the aspect ratio.
      if (_pixelSizeAdjustment != 1f && height > 1f)
      {
        float _scale = m_root.activeHeight / height;
        width *= _scale;
        height *= _scale;
      }
      Vector3 newLocalScale = this.m_trans.localScale;
      float temp = height / width;
      // A 960 by 640 area gives 0.667, under 1.5, so scale is 0.001041667 × 640 ≈ 0.667; a 640 by
      // 1136 area gives 1.775, so scale is 0.001041667 × 640 × 1.5 ≈ 1.0.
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
      //stretch panel
      Vector4 newClipRange = m_parentPanel.clipRange;
      // Only the w and z clip components change, from the configured ones times the x and y scale;
      // x and y keep their value.
      newClipRange.w = m_panelClipRange.w * newLocalScale.x;//x
      newClipRange.z = m_panelClipRange.z * newLocalScale.y;//y
      if (m_parentPanel.clipRange != newClipRange) m_parentPanel.clipRange = newClipRange;
			
      if (this.m_trans.localScale != newLocalScale) this.m_trans.localScale = newLocalScale;
      if (this.m_runOnlyOnce && Application.isPlaying) UnityEngine.Object.Destroy(this);
    }
  }
}
