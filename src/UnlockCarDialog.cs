public class UnlockCarDialog : Dialog
{
	public event System.Action UnlockCar_Yes_OnClick, UnlockCar_No_OnClick;

	public void OnGUI()
	{
		// Results follow caption order; any other result raises no event.
		int pressed=Draw("Unlock this car?","Yes","No");
		if(pressed==0)
			UnlockCar_Yes_OnClick();
		else if(pressed==1)
			UnlockCar_No_OnClick();
	}
}
