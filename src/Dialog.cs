using UnityEngine;

// What the four dialogs share: shown or hidden, and a message with a row of buttons, centred on
// the 1024x600 layout.
public class Dialog
{
	public bool isShown;

	public void Show()
	{
		isShown=true;
	}

	public void Hide()
	{
		isShown=false;
	}

	// Gives the index of the button pressed, or -1; the screen's handler hides the dialog.
	protected int Draw(string message,params string[] buttons)
	{
		GUI.Label(new Rect(Utils.getX(312),Utils.getY(230),Utils.getX(400),Utils.getY(60)),message);
		for(int i=0;i<buttons.Length;i++)
		{
			if(GUI.Button(new Rect(Utils.getX(522-70*buttons.Length+140*i),Utils.getY(320),Utils.getX(120),Utils.getY(50)),buttons[i]))
				return i;
		}
		return -1;
	}
}
