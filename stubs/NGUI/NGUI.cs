// Stand-in for the NGUI user-interface package: widgets keep their state and nothing is drawn; tweens and the grid do their work.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int width = 100;
	public int height = 100;

	/// <summary>
	/// Sizes the widget to its sprite; there is no atlas here, so the size stays.
	/// </summary>
	public void MakePixelPerfect() {
	}

	public void SetAnchor(Transform target) {
	}
}

public class UISprite : UIWidget {
	public enum Flip {
		Nothing,
		Horizontally,
		Vertically,
		Both
	}

	public string spriteName;
	public Flip flip;
}

public class UILabel : UIWidget {
	public string text;
}

public class UITexture : UIWidget {
	public Texture2D mainTexture;
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
}

public class UIRoot : MonoBehaviour {
	public int activeHeight = 960;
}

public class UIScrollView : MonoBehaviour {
}

public class BetterList<T> : List<T> {
	public int size {
		get { return Count; }
	}
}

/// <summary>
/// Lays its children out in a column, in the order of their names.
/// </summary>
public class UIGrid : MonoBehaviour {
	private float cellHeight = 200f;
	public Action onReposition;

	public void AddChild(Transform trans) {
		trans.parent = transform;
	}

	public BetterList<Transform> GetChildList() {
		BetterList<Transform> list = new BetterList<Transform>();
		for(int i = 0; i < transform.childCount; i++)
			list.Add(transform.GetChild(i));
		list.Sort((a, b) => string.CompareOrdinal(a.gameObject.name, b.gameObject.name));
		return list;
	}

	public void Reposition() {
		BetterList<Transform> list = GetChildList();
		for(int i = 0; i < list.size; i++)
			list[i].localPosition = new Vector3(0f, -i * cellHeight, 0f);
		if(onReposition != null)
			onReposition();
	}
}

/// <summary>
/// Plays from the start each time it is enabled; when done, sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	private float factor;

	void OnEnable() {
		factor = 0f;
		Sample(factor);
	}

	void Update() {
		factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
		Sample(factor);
		if(factor >= 1f) {
			enabled = false;
			if(eventReceiver != null)
				eventReceiver.SendMessage(callWhenFinished);
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) {
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) {
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}
