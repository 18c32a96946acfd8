// Stand-in for the Facebook SDK's loader types: no network and no sign-in. A loader hands FB the
// implementation that its fb property returns when it starts.
using UnityEngine;

namespace Facebook
{
    public interface IFacebook { }

    public sealed class FB
    {
        /// <summary>The platform implementation handed over by the loader that ran.</summary>
        public static IFacebook Implementation { get; internal set; }

        public abstract class CompiledFacebookLoader : MonoBehaviour
        {
            protected abstract IFacebook fb { get; }

            void Start()
            {
                Implementation = fb;
            }
        }
    }

    public static class FBComponentFactory
    {
        const string HolderName = "UnityFacebookSDKPlugin";

        /// <summary>The component on the SDK's own object, added there the first time.</summary>
        public static T GetComponent<T>() where T : MonoBehaviour, new()
        {
            GameObject holder = GameObject.Find(HolderName);
            if (holder == null) holder = new GameObject(HolderName);
            T component = holder.GetComponent<T>();
            return component != null ? component : holder.AddComponent<T>();
        }
    }

    public class IOSFacebook : MonoBehaviour, IFacebook { }
}
