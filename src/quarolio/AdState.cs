/*
 * Seven ad states, from Nil, the zero default, through Close.
 */
namespace quarolio
{
	public enum AdState
	{
		Nil,
		Request,
		Loaded,
		Shown,
		Hide,
		Failure,
		Close
	}
}
