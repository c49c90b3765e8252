// Stand-in for the 4399 ad SDK (AdUnion.AdUnionInterstitial): no interstitial ad exists here.
namespace AdUnion
{
    public class AdUnionInterstitial
    {
    }
}
