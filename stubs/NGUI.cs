// Stand-in for the NGUI widget kit: the widgets keep the state that the scripts set, and nothing is
// drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// Moves the view's local position by the offset.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
	}
}

public class UIPlaySound : MonoBehaviour
{
}

public class TweenRotation : MonoBehaviour
{
}

public class TweenScale : MonoBehaviour
{
}
