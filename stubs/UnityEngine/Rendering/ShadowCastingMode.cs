// Stand-in for the Unity engine (UnityEngine.Rendering): src only imports the namespace; this enum gives it a member.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On,
        TwoSided,
        ShadowsOnly
    }
}
