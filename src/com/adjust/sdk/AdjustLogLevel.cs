/*
 * Log levels run from Verbose at 1 to Suppress at 7, so a zero value matches no name.
 */
namespace com.adjust.sdk
{
	public enum AdjustLogLevel
	{
		Verbose = 1,
		Debug,
		Info,
		Warn,
		Error,
		Assert,
		Suppress
	}
}
