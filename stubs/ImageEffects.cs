// Stand-in for the standard assets' camera blur: a plain component whose enabled flag the scripts set.
namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
