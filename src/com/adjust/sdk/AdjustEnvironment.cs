/*
 * Adjust environment choice: Sandbox, the zero default, or Production.
 */
namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Sandbox,
		Production
	}
}
