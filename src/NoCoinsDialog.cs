public class NoCoinsDialog : Dialog
{
	public event System.Action NoCoins_Button_Later_OnClick, NoCoins_Button_Morecoins_OnClick;

	public void OnGUI()
	{
		// Results follow caption order; any other result raises no event.
		int pressed=Draw("You have no coins.","Later","More coins");
		if(pressed==0)
			NoCoins_Button_Later_OnClick();
		else if(pressed==1)
			NoCoins_Button_Morecoins_OnClick();
	}
}
