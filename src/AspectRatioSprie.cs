using UnityEngine;

/// <summary>
/// Forces a SpriteRenderer to scale itself to occupy the entire screen (while maintaining its aspect ratio).
/// </summary>

public class AspectRatioSprie : MonoBehaviour 
{
	/// <summary>
	/// This is used to add some space around the screen to ensure the full screen is completely covered.
	/// </summary>

	public float ajusteTela = 2.25f;

	void Awake ()
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr == null) return;
		transform.localScale = new Vector3(1,1,1);

		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		
		// orthographicSize is half the view height, so ajusteTela 2 would fit it exactly. For
		// example, size 5 with 2.25 gives 11.25 units; at 1920x1080 the width is 20.
		float worldScreenHeight = Camera.main.orthographicSize * ajusteTela;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		// Each axis is scaled separately to fill its own extent.
		transform.localScale = new Vector2(worldScreenWidth / width,  worldScreenHeight / height);
	}

}
