public class NotEnoughCoinsDialog : Dialog
{
	public void OnGUI()
	{
		Draw("Not enough coins.","OK");
	}
}
