/*
 * Static holder for the Splash instance, null until code assigns it.
 */
namespace SilverWebAPP
{
    public static class Global
    {
        public static Splash Splash;
    }
}
