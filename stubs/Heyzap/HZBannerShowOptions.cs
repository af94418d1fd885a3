// Stand-in for Heyzap's banner options: where the banner sits on the screen.
namespace Heyzap
{
	public class HZBannerShowOptions
	{
		public const string POSITION_TOP = "top";

		public string Position = POSITION_TOP;
	}
}
