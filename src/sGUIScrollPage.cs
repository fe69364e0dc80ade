/*
 * Page with prev and next buttons that forwards scrolling, reset and back navigation to a
 * scrollable GUI and hides each arrow at the ends.
 */
using UnityEngine;


public class sGUIScrollPage : sGUIStatic
{
	public sGUIScrollable scrollGUI;
	public sGUIButtonPrev prevButton;
	public sGUIButtonNext nextButton;
	
	protected void Awake()
	{
		base.Awake();
		
		AddButton(prevButton);
		AddButton(nextButton);
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		
		prevButton.Show();
		nextButton.Show();
		
		// Both buttons were just shown, so prev hides at id 0 and next hides when the id equals
		// GetTotalGUIs().
		if(scrollGUI.GetActualGUIId()==0)
			prevButton.Hide();
		if(scrollGUI.GetActualGUIId()== scrollGUI.GetTotalGUIs() )
			nextButton.Hide();
	}
	
	public void ScrollToPrev()
	{
		scrollGUI.ScrollToPrev();
	}
	
	public void ScrollToNext()
	{
		scrollGUI.ScrollToNext();
	}
	
	public override void ResetGUI()
	{
		scrollGUI.ResetGUI();
	}
	
	public override void GoBack()
	{
		scrollGUI.GoBack();
	}
}
