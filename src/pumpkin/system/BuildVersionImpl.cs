/*
 * Holds build identification as static fields: major, minor and micro version, build id, product
 * type, release phase and revision.
 */
namespace pumpkin.system {
	class BuildVersionImpl{
	public static int majorVersion=2;
	public static int minorVersion=0;
	public static int microVersion=5;
	public static int buildId=49;
	public static string productType="Pro";
	public static string buildTime="Mon, 04 Jul 2016 10:59:43 +0000";
	public static string releasePhase="rel";
	public static string targetUnityVersion="4.6";
	public static string vcsNum="460+";
	public static string vcsRevision="3e11744a1624+ tip";
	}
}
