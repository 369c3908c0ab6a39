/*
 * Holds fixed strings that describe the source revision, build location, build machine and build
 * time of this assembly.
 */
namespace Pritelio
{
    internal static class BuildDetails
    {
        public static readonly string MercurialChangeset = "8e8fc534c219";
        public static readonly string BuildPath = "C:\\BuildAgent\\work\\e3ba53fbeec9106b\\Pathways.Common";
        public static readonly string BuildMachine = "buildhost.example";
        public static readonly string BuildTime = "01/11/2016 09:42:23";
    }
}
