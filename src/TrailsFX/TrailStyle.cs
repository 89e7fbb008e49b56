/*
 * Names six trail styles, with Color as the zero default.
 */
namespace TrailsFX
{
	public enum TrailStyle
	{
		Color,
		TextureStamp,
		Clone,
		Outline,
		SpaceDistortion,
		Dash
	}
}
