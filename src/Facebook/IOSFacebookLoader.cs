/*
 * Supplies the compiled Facebook loader with an IOSFacebook component obtained from
 * FBComponentFactory.
 */
namespace Facebook
{
    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>();
            }
        }
    }
}
