/*
 * Holds fixed build metadata as static readonly strings: source changeset, build path, build
 * machine and build time.
 */
namespace Pritelio
{
	internal static class BuildDetails
	{
		public static readonly string MercurialChangeset = "8e8fc534c219";
		public static readonly string BuildPath = @"C:\BuildAgent\work\e3ba53fbeec9106b\Ingenuity";
		public static readonly string BuildMachine = "BUILDHOST01";
		public static readonly string BuildTime = "01/11/2016 09:42:32";
	}
}
