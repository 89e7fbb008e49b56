/*
 * Both public members return null, so callers get no Java class and no call result.
 */
using UnityEngine;

public class JavaInterface
{
	public static AndroidJavaClass JavaFace
	{
		get
		{
			return null;
		}
	}

	public static string CallJavaMethed(JavaDataBase data)
	{
		return null;
	}

	private static AndroidJavaClass _class;
}
