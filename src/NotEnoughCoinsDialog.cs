public class NotEnoughCoinsDialog : Dialog
{
	public void OnGUI()
	{
		// The screen wires no handler to this dialog, so its OK closes it here.
		if(Draw("Not enough coins.","OK")==0)
			Hide();
	}
}
