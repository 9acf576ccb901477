/*
 * Declares enums for banner visibility, banner kind and four screen contexts.
 */
using LitJson;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public enum ShowBannerEnum
{
	hideBanner = 0,
	showBanner = 1
}

public enum BannerType
{
	Simple_Banner = 1,
	/// <summary>
	/// Implicitly numbered 2, following Simple_Banner.
	/// </summary>
	Smart_Banner
}

public enum Adspref
{
	Menu,
	Selection,
	GameEnd,
	GamePause
}
