/// <summary>
/// Where DorbeVan.ShowAddBanner puts the banner.
/// </summary>
public enum BannerAdPostion
{
	TOP_LEFT,
	TOP_CENTER,
	TOP_RIGHT,
	BOTTOM_LEFT,
	BOTTOM_CENTER,
	BOTTOM_RIGHT
}
