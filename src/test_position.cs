using UnityEngine;

public class test_position : MonoBehaviour {

	public Camera ui_camera;
	public Transform parent;
	public GameObject MarkPrefab;

	void Update(){
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			Vector3 input_pos = Input.mousePosition;
			Debug.Log("input pos = " + input_pos);
			Vector3 ws_pos = ui_camera.ScreenToWorldPoint(input_pos);

			// The world point is turned into the parent's local space, where the mark is placed.
			Vector3 texture_position = parent.InverseTransformPoint(ws_pos);
			GameObject mark = Instantiate(MarkPrefab) as GameObject;
			mark.transform.parent = parent;
			mark.transform.localPosition = texture_position;
			// Setting parent keeps the world scale, so the prefab's own scale is copied back.
			mark.transform.localScale = MarkPrefab.transform.localScale;
			Destroy(mark,3.0f);
		}
	}
}
