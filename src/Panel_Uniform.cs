/*
 * On its first Update, disables itself and wraps this panel in two new parent objects. The inner
 * parent is scaled by the inverse of ParentAnchor's local scale, and the panel's clip size is
 * multiplied by that scale.
 */
using UnityEngine;

public class Panel_Uniform : MonoBehaviour {

	public Transform ParentAnchor;
	
	bool m_IsInit;
	
	void Update(){
		if (!m_IsInit) {
			m_IsInit = true;
			enabled = false;
			
			MakeUniform();
		}
	}
	
	void MakeUniform(){
		if (ParentAnchor == null) {
			return;
		}
		
		GameObject ClippingParent = new GameObject("Panel_Clipping_Parent");
		GameObject ClippingParentRoot = new GameObject("Panel_Clipping_Parent_ROOT");

		
		Transform ClippingParentTransform = ClippingParent.transform;
		Transform ClippingParentRootTransform = ClippingParentRoot.transform;

		if (ClippingParentTransform == null) {
			return;
		}
		
		// Matching the panel's local pose first, then reparenting, leaves ROOT at the panel's pose
		// under the panel's former parent, because Transform.parent keeps world placement.
		ClippingParentRootTransform.parent = this.transform;
		ClippingParentRootTransform.localPosition = Vector3.zero;
		ClippingParentRootTransform.localRotation = Quaternion.identity;
		ClippingParentRootTransform.localScale = new Vector3(1,1,1);
		ClippingParentRootTransform.parent = this.transform.parent;
		
		ClippingParentTransform.parent = ClippingParentRootTransform;
		ClippingParentTransform.localPosition = Vector3.zero;
		ClippingParentTransform.localRotation = Quaternion.identity;
		ClippingParentTransform.localScale = new Vector3(1,1,1);
		
		this.transform.parent = ClippingParentTransform;
		
		Vector3 TargetScale = ParentAnchor.localScale;
		Vector3 CurScale = ClippingParentTransform.transform.localScale;
		
		UIPanel MainPanel = this.gameObject.GetComponent<UIPanel>();
		
		if (MainPanel != null) {
			Vector4 vClipRegion = MainPanel.baseClipRegion;
			
			// CurScale is still (1,1,1) here, so with ParentAnchor at scale 2, a clip width of 100
			// becomes 200.
			MainPanel.baseClipRegion = new Vector4(vClipRegion.x, 
			                                       vClipRegion.y, 
			                                       vClipRegion.z * (TargetScale.x/CurScale.x), 
			                                       vClipRegion.w * (TargetScale.y/CurScale.y) );
		}
		
		
		// With scale 2, the clipping parent is set to 0.5, which cancels the anchor's scale for
		// this panel.
		CurScale.x = 1f/(TargetScale.x);
		CurScale.y = 1f/(TargetScale.y);
		CurScale.z = 1f/(TargetScale.z);
		
		ClippingParentTransform.transform.localScale = CurScale;
	}
}
