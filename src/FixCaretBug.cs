using UnityEngine;
using UnityEngine.EventSystems;

// In 5.5.1 unpin caret from its normal place, shiunt it over to the right

public class FixCaretBug : MonoBehaviour, ISelectHandler 
{
	/// <summary>
	/// The caret moves by a relative offset, so it is applied only on the first select; shifting
	/// again would keep adding to it.
	/// </summary>
	bool alreadyFixed;

	public float upp;
	public float rightt;

	public void OnSelect(BaseEventData eventData)
	{
		if(alreadyFixed)
		{
			return;
		}

		alreadyFixed = true;
		string objName = gameObject.name + " Input Caret";
		// Finds the caret child by its generated name; a different name yields no child here.
		RectTransform Rt = (RectTransform) transform.Find(objName);
		Vector2 anchoredPos = Rt.anchoredPosition;
		anchoredPos.y += upp;
		anchoredPos.x += rightt;
		Rt.anchoredPosition = anchoredPos;
	}	
}
