/*
 * Zooms the orthographic camera out as the coin stack grows. GameManager calls CheckAndMove after
 * each landing, which raises targetSize. Update then eases the real size toward that target each
 * frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	private GameManager gm;
	
	private Vector3 moveVel;
	public float targetSize;
	
	public float startZoomTime;
	
	public float moveThreshold = 0.4f;		// enter -(2*camSize)*moveThreshold,  (2*camSize)*moveThreshold
	// Use this for initialization
	void Start () {
		gm = GameManager.instance;
		targetSize = camera.orthographicSize;
		
		startZoomTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(targetSize != camera.orthographicSize){
			// MoveTowards steps by Time.deltaTime, so the size changes by one world unit per
			// second of scaled time.
			camera.orthographicSize = Mathf.MoveTowards(camera.orthographicSize, targetSize, Time.deltaTime);
		}
		
	}
	
	void OnDrawGizmos () {
		Gizmos.color = Color.green;
	    float fLen = (camera.farClipPlane - camera.nearClipPlane);
	    float fMid = (camera.farClipPlane + camera.nearClipPlane) * 0.5f;
	    Gizmos.DrawWireCube(new Vector3(0.0f, 0.0f, fMid), new Vector3(camera.orthographicSize * 2f * camera.aspect, camera.orthographicSize * 2f, fLen));
	}
	
	public void CheckAndMove(){
		Vector3 coinPos = gm.topCoin.transform.position;
		Vector3 platformPos = gm.platform.transform.position;
		// With size 5 and threshold 0.4, the allowed gap is 0.4 × 10 = 4. A gap of 6 sets
		// targetSize to 6 / 0.8 = 7.5, where the gap again fills 0.4 of the view height; the new
		// target is always larger than the current size.
		if(coinPos.y - platformPos.y > moveThreshold * 2f * camera.orthographicSize){
			targetSize = Mathf.Abs(coinPos.y - platformPos.y) / (2 * moveThreshold);
			startZoomTime = Time.time;
		}
	}
}
