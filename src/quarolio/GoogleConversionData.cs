/*
 * A struct holding untyped ad_events, an errors array and an attributed flag.
 */
namespace quarolio
{
	public struct GoogleConversionData
	{
		public object ad_events;

		public string[] errors;

		public bool attributed;
	}
}
