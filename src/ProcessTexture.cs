using UnityEngine;

/// <summary>
/// Draws the progress circle: a ring filled clockwise from the top for process percent of the
/// circle, the rest clear.
/// </summary>
[RequireComponent(typeof(UITexture))]
public class ProcessTexture : MonoBehaviour {
	/// <summary>
	/// The ring's inner radius as a part of its outer radius.
	/// </summary>
	private const float INNER_RADIUS = 0.7f;
	
	public int process;
	
	public void DrawProcessCircle(){
		UITexture uiTexture = GetComponent<UITexture>();
		Texture2D texture = new Texture2D(uiTexture.width, uiTexture.height);
		float centerX = texture.width / 2f;
		float centerY = texture.height / 2f;
		float outer = Mathf.Min(centerX, centerY);
		for(int y = 0; y < texture.height; y++){
			for(int x = 0; x < texture.width; x++){
				// Texture rows go up from the bottom, so the angle from the top grows clockwise.
				float dx = x + 0.5f - centerX;
				float dy = y + 0.5f - centerY;
				float radius = Mathf.Sqrt(dx * dx + dy * dy);
				float angle = Mathf.Atan2(dx, dy) * Mathf.Rad2Deg;
				if(angle < 0)
					angle += 360f;
				bool filled = radius <= outer && radius >= outer * INNER_RADIUS && angle < process * 3.6f;
				texture.SetPixel(x, y, filled ? Color.white : Color.clear);
			}
		}
		texture.Apply();
		uiTexture.mainTexture = texture;
	}
}
