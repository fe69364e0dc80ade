/*
 * Shows a value as translated text, with an optional icon. Every text change goes through
 * SetTranslText, which caches it in actualVal so that the no-argument Show can reapply it once the
 * object is active again. The Show overloads set a value and make it visible. The int Init
 * overloads only set the text, while Init(float) also shows it.
 */
using UnityEngine;

public class HUDIndicator : MonoBehaviour
{
	public TextMeshTransl valTransl;
	public GameObject icon;
	
	string actualVal;
	
	public void Show()
	{
		if (!valTransl.gameObject.activeInHierarchy)
		{
			if (icon)
				icon.SetActive(true);
			valTransl.gameObject.SetActive(true);
		}
		
		SetTranslText(actualVal);

	}

    public void Show(float val)
    {
		SetVal(val);
		Show();
	}
	
	public void Show(string val)
    {
		SetTranslText(val);
		Show();
	}
	
	void SetVal(int valA, int valB)
	{
		SetTranslText(valA.ToString() + "/" + valB.ToString());
	}
	
	void SetVal(float val)
	{
		// F0 rounds to a whole number, so 3.6 becomes "4".
		SetTranslText(val.ToString("F0"));
	}
	
	void SetVal(int val)
	{
		SetTranslText(val.ToString());
	}
	
	public void Show(int valA, int valB)
	{
		// Shows first, so the old cached text is written once and then replaced by the pair.
		Show();
		SetVal(valA, valB);
	}
	
	public void Hide()
	{
		if (icon)
			icon.SetActive(false);
		valTransl.gameObject.SetActive(false);
	}
	
	public void Init(float initVal)
	{
		Show(initVal);
	}
	
	public void Init(int initVal)
	{
		SetVal(initVal);
	}
	
	public void Init(int initValA, int initValB)
	{
		SetVal(initValA, initValB);
	}
	
	void SetTranslText(string newText)
	{
		actualVal = newText;
		valTransl.SetText(newText);
	}
}
