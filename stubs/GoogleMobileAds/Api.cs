// Stand-in for the Google Mobile Ads plug-in's namespace, which three scripts import and none uses.
namespace GoogleMobileAds.Api
{
}
