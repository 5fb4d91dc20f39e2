public class NotEnoughCashDialog : Dialog
{
	public event System.Action NoCash_Button_Ok_OnClick;

	public void OnGUI()
	{
		// Only a result of 0, the OK button, raises the event.
		if(Draw("Not enough rupees to unlock this car.","OK")==0)
			NoCash_Button_Ok_OnClick();
	}
}
