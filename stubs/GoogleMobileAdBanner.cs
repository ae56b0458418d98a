// Stand-in for the Google Mobile Ads plugin's banner, an ad service that is not here. The game
// never creates one, so no banner is ever on screen.
public class GoogleMobileAdBanner
{
	public bool IsOnScreen;
	public int height;
}
