/*
 * Integer platform codes: WIN is 0 and ANDROID is 1.
 */
namespace NetMcoder
{
    public class PlatformID
    {
        public const int WIN = 0;
        public const int ANDROID = 1;
    }
}
